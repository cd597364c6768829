/*
 * Computes the MD5 digest of a string's UTF-8 bytes and returns it either as the raw 16 bytes or
 * as a string built from each byte in turn; null text gives null.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

internal sealed class Md5Hasher
{
    private UTF8Encoding encoding = new UTF8Encoding();
    private MD5CryptoServiceProvider md5 = 
        new MD5CryptoServiceProvider();
    /// <summary>
    /// The MD5 object and this builder are reused by every call, so one instance should not hash on
    /// two threads at once.
    /// </summary>
    private StringBuilder builder = new StringBuilder(string.Empty);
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
    public string ComputeHashString(string text)
    {
        if (text == null)
        {
            return null;
        }
        byte[] hash = md5.
            ComputeHash(encoding.GetBytes(text));
        return ToHexString(hash);
    }
    private string ToHexString(byte[] bytes)
    {
        if (bytes == null)
        {
            return null;
        }
        // Cleared first so text from the previous call does not stay in front of the new result.
        builder.Clear();
        for(int i = 0; i < bytes.Length; i++)
        {
            // Each of the 16 digest bytes is formatted with the string returned by this call and
            // appended in order.
            builder.Append(bytes[i].
                ToString(dje_zJEDZMEEQYRFN3UJ5X3EFN3AKJBFAK8Y2QZ_ejd.dje_z52E4F7ND_ejd(-1916199817)));
        }
        return builder.ToString();
    }
}
