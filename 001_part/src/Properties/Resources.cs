namespace BrateVia.Properties
{
	/// <summary>
	/// Resource class with no data in the tree (no .resx): each text is its key's name.
	/// </summary>
	internal static class Resources
	{
		internal static string EXCEPTION_MAIN_MESSAGE => nameof(EXCEPTION_MAIN_MESSAGE);
		internal static string EXCEPTION_MAIN_CAPTION => nameof(EXCEPTION_MAIN_CAPTION);
	}
}
