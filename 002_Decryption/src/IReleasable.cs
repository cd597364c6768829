/// <summary>
/// Exposes a single Release method; ITypedCursor inherits it, so every typed cursor can be
/// released.
/// </summary>
internal interface IReleasable
{
	void Release();
}
