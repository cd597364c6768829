/// <summary>
/// Typed cursor that hides ICursor.GetCurrent with a version returning T and can be released
/// through IReleasable.
/// </summary>
internal interface IItemCursor<T> : ICursor, IReleasable
{
    new T GetCurrent();
}
