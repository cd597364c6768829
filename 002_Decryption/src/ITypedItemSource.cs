/// <summary>
/// Extends IItemSource with GetEnumerator, which returns a typed cursor that also offers Release.
/// </summary>
internal interface ITypedItemSource<T>
    : IItemSource
{
    ITypedCursor<T> GetEnumerator();
}
