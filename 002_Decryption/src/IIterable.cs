/// <summary>
/// Interfaces for walking a sequence with an untyped cursor and for releasing resources.
/// </summary>
internal interface IIterable
{
    IIterator GetIterator();
}

public interface IIterator
{
    bool MoveNext();
    object GetCurrent();
    void Reset();
}

internal interface IReleasable
{
    void Release();
}
