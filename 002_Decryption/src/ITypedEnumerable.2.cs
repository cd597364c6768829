/// <summary>
/// A sequence whose GetEnumerator returns a cursor that yields items of type T.
/// </summary>
internal interface ITypedEnumerable<T> : IIterable
{
    ITypedIterator<T> GetEnumerator();
}
