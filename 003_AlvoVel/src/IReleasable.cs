/// <summary>
/// Declares a single parameterless Release operation that returns nothing.
/// </summary>
internal interface IReleasable
{
    void Release();
}
