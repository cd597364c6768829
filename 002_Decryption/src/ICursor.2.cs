/// <summary>
/// Declares a cursor over untyped objects, with advance, current-item and reset operations.
/// </summary>
internal interface ICursor
{
    bool MoveNext();

    object GetCurrent();

    void Reset();
}
