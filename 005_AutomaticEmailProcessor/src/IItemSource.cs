/// <summary>
/// Source of untyped ICursor instances; IItemCollection&lt;T&gt; extends it.
/// </summary>
internal interface IItemSource
{
    ICursor GetCursor();
}
