/// <summary>
/// Layers an enumeration contract: IItemSequence&lt;T&gt; extends IItemSource and returns an
/// IItemEnumerator&lt;T&gt;, which combines Advance, Reset, Rewind and a typed GetCurrent hiding
/// the object-returning one.
/// </summary>
internal interface IResettable
{
    void Rewind();
}

internal interface IStatefulItem
{
    bool Advance();

    object GetCurrent();

    void Reset();
}

internal interface IItemSource
{
    IStatefulItem GetState();
}

internal interface IItemSequence<T> : IItemSource
{
    IItemEnumerator<T> GetEnumerator();
}

internal interface IItemEnumerator<T> : IStatefulItem, IResettable
{
    new T GetCurrent();
}
