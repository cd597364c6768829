/// <summary>
/// Combines ICursor and IReleasable, hiding the object-returning GetCurrent with one returning T.
/// </summary>
internal interface ITypedCursor<T>
    :
        ICursor,
        IReleasable
{
    [System.Runtime.CompilerServices.SpecialName]
    new T GetCurrent();
}
