/// <summary>
/// Declares a single Release operation that implementers expose for callers to invoke.
/// </summary>
internal interface IReleasable
{
    void Release();
}
