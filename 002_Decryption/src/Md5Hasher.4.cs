/*
 * Hashes strings with MD5 over their UTF-8 bytes and returns either the raw digest or a string
 * made by formatting each byte in turn; null input gives null.
 */
using System.Security.Cryptography;
using System.Text;

internal sealed class Md5Hasher
{
	private UTF8Encoding encoding = new UTF8Encoding();

	private MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

	private StringBuilder builder = new StringBuilder();

	public Md5Hasher()
	{
	}

	public byte[] ComputeHashBytes(string text)
	{
		if (text == null)
		{
			return null;
		}
		return md5.ComputeHash(encoding.GetBytes(text));
	}

	public string ComputeHashHex(string text)
	{
		if (text == null)
		{
			return null;
		}
		byte[] d = md5.ComputeHash(encoding.GetBytes(text));
		return ToHex(d);
	}

	private string ToHex(byte[] bytes)
	{
		if (bytes == null)
		{
			return null;
		}
		// The builder field is shared across calls, so it is cleared first; otherwise earlier
		// results would prefix this one.
		builder.Clear();
		for (int d = 0; d < bytes.Length; d++)
		{
			builder.Append(bytes[d].ToString(StringLookup.Get(-321032001)));
		}
		return builder.ToString();
	}
}
