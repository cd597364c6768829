/// <summary>
/// A sealed class with only a private constructor, so it has no instances.
/// </summary>
internal sealed class ResourceLookup
{
	private ResourceLookup()
	{
	}
}
