/// <summary>
/// Typed source whose GetEnumerator yields a releasable IItemCursor&lt;T&gt;, alongside the untyped
/// GetCursor it inherits.
/// </summary>
internal interface IItemCollection<T> : IItemSource
{
    IItemCursor<T> GetEnumerator();
}
