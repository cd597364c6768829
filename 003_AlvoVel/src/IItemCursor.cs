/*
 * Joins a sequence cursor with Release and adds a typed Peek.
 */
using System.Runtime.CompilerServices;

internal interface IItemCursor<T> : ISequenceCursor, IReleasable
{
    [SpecialName]
    T Peek();
}
