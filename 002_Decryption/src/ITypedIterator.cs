/// <summary>
/// A releasable cursor whose GetCurrent returns T, hiding the untyped GetCurrent from IIterator.
/// </summary>
internal interface ITypedIterator<T> :
    IIterator,
    IReleasable
{
    [System.Runtime.CompilerServices.SpecialName]
    new T
        GetCurrent();
}
