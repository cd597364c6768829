/// <summary>
/// Adds GetEnumerator, which returns a typed cursor that can also be released.
/// </summary>
internal interface ITypedCursorSource<T> : ICursorSource
{
    IItemCursor<T> GetEnumerator();
}
