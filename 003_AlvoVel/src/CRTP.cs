/// <summary>
/// Declares contracts for untyped iteration, resetting, and typed sequences that also offer an
/// untyped iterator.
/// </summary>
interface IIterator
{
    bool MoveNext();

    object Current();

    void Dispose();
}

interface IResettable
{
    void Reset();
}

interface IIterable
{
    IIterator GetIterator();
}

interface ISequence<T> :
    IIterable
{
    ISequenceCursor<T> GetEnumerator();
}
