using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;

#pragma warning disable 1591

/// <summary>
/// Enumeration contract; GetEnumerator returns a typed cursor instead of the untyped sequence.
/// </summary>
internal interface IItemSequence<EntryClass> : ISourceProvider
{
	IItemCursor<EntryClass> GetEnumerator();
}
