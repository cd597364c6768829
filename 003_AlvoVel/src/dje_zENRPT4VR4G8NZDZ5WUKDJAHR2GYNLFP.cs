/// <summary>
/// Sequences hand out untyped or typed cursors that step with MoveNext, read CurrentItem and Reset,
/// while typed cursors also offer Release.
/// </summary>
internal interface ISequence<T> : ISequence
{
    ICursor<T> GetEnumerator();
}

internal interface ISequence
{
    IUntypedCursor GetEnumerator2();
}

internal interface ICursor<T> : IUntypedCursor, IReleasable
{
    [System.Runtime.CompilerServices.SpecialName]
    new T CurrentItem();
}

internal interface IReleasable
{
    void Release();
}

internal interface IUntypedCursor
{
    bool MoveNext();
    object CurrentItem();
    void Reset();
}
