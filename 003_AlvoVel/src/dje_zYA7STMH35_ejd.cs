/// <summary>
/// Interfaces for a cursor scheme: a source hands out cursors that advance with MoveNext2, expose
/// Current untyped or as T, and can rewind or reset.
/// </summary>
internal interface ICursorSource
{
    ICursor GetCursor();
}

internal interface IResettable
{
    void Reset2();
}

internal interface ITypedCursor<T>
    : ICursor, IResettable
{
    [System.Runtime.CompilerServices.SpecialName]
    T Current();
}

internal interface ICursor
{
    bool MoveNext2();

    object Current();

    void Rewind();
}

internal interface ISequence<T>
    : ICursorSource
{
    ITypedCursor<T> GetEnumerator();
}
