using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

/// <summary>
/// Every call shares one MD5 object and builder, so use an instance from one thread at a time.
/// </summary>
sealed class Md5Hasher
{
    // Instiantiate a new encoder
    private UTF8Encoding encoder = new UTF8Encoding();

    // Instiantiate a new MD5
    private MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

    // Instiantiate a new string object
    private StringBuilder builder = new StringBuilder(string.Empty);

    public Md5Hasher()
    {
    }

    // Calculate the MD5 hash of an encoded string
    public byte[] ComputeBytes(string input)
    {
        // Null yields null; an empty string is still hashed.
        if (input == null)
            return null;

        return md5.ComputeHash(encoder.GetBytes(input));
    }

    // Calculate the MD5 hash of an encoded string (as a formatted string)
    public string ComputeString(string input)
    {
        if (input == null)
            return null;

        byte[] d = md5.ComputeHash(encoder.GetBytes(input));

        return FormatBytes(d);
    }

    // Format the byte stream
    private string FormatBytes(byte[] bytes)
    {
        if (bytes == null)
            return null;

        // The builder is reused, so without clearing, each result would start with the previous
        // hash.
        builder.Clear();
        for (int d = 0; d < bytes.Length; d++)
        {
            builder.Append(bytes[d].ToString(StringDecoder.Decode(-1481922895)));
        }
        return builder.ToString();
    }
}
