#pragma warning disable 1591

/// <summary>
/// Prepares an object before first use.
/// </summary>
internal interface IInitializable
{
	void Initialize();
}
