/*
 * Extends ISequence with GetEnumerator, which returns a typed, releasable cursor alongside the
 * inherited GetCursor.
 */
using System.Security.Cryptography;
using System.Runtime.Versioning;
internal interface ITypedSequence<T> : ISequence
{
    ITypedCursor<T> GetEnumerator();
}
