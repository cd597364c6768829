/// <summary>
/// Hashes text with MD5 over its UTF-8 bytes, returning either the raw digest or a string form, and
/// null input gives null from both. ComputeHashHex builds its string in ToHex by formatting each
/// digest byte with a format string taken from StringPool and joining the pieces in byte order. One
/// StringBuilder lives on the instance and is cleared at the start of every ToHex call, so each
/// result holds only that call's bytes.
/// </summary>
internal sealed class Md5Hasher
{
    private System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
    private System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
    private System.Text.StringBuilder builder = new System.Text.StringBuilder();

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

        builder.Clear();

        for (int d = 0; d < bytes.Length; d++)
        {
            builder.Append(
                bytes[d].ToString(
                    StringPool.GetString(-896061735)
                )
            );
        }

        return builder.ToString();
    }
}
