/// <summary>
/// Untyped cursor contract: MoveNext, GetCurrent returning object, and Reset.
/// </summary>
internal interface ICursor
{
    bool MoveNext();
    object GetCurrent();
    void Reset();
}
