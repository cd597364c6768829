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

interface ISequenceCursor<T> :
    IIterator,
    IResettable
{

    /// <summary>
    /// Hides the object-returning Current so typed callers get T.
    /// </summary>
    new T Current();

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
