/// <summary>
/// Generic sequence whose GetEnumerator returns a typed cursor, alongside the untyped GetCursor
/// from ICursorProvider.
/// </summary>
internal interface ISequence<T> : ICursorProvider
{
	ITypedCursor<T> GetEnumerator();
}
