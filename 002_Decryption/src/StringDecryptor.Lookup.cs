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
