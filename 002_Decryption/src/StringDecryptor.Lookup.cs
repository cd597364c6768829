/// <summary>
/// Stand-in for the lookup of hidden strings: the string table and its key setup are not in the
/// tree (StringDecryptor.cs stays out of the build), so a number gives neutral text made from
/// the number itself. Nothing is decoded.
/// </summary>
public static class StringDecryptor
{
	public static string Decrypt(int id)
	{
		return "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}

/// <summary>
/// Stand-in for the hidden string table of the v1 licence check (Version1/LManager.cs), which is
/// not in the tree: the same neutral text as StringDecryptor.Decrypt. Nothing is decoded.
/// </summary>
internal static class LicenseM
{
	internal static string GetString(int id)
	{
		return StringDecryptor.Decrypt(id);
	}
}
