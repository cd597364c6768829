/// <summary>
/// Contract for objects exposing a Release call; IItemCursor&lt;T&gt; inherits it.
/// </summary>
internal interface IReleasable
{
    void Release();
}
