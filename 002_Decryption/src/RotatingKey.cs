/*
 * Hands out four key bytes in a repeating cycle, taken from a four-character ASCII string or, for
 * null or any other length, from random bytes kept within 0–127.
 */
using System.Security.Cryptography;
using System.Text;

internal sealed class RotatingKey
{
    int i;
    byte[] key = new byte[4];

    public RotatingKey(string Key)
    {
        if (Key == null || Key.Length != 4)
        {
            // Initialize the key to random bytes.
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            // Clearing the top bit keeps each byte a valid ASCII code for ToString, e.g. 0xC8
            // becomes 0x48.
            for (int e = 0; e < 4; e++) key[e] = (byte)(randomBytes[e] & 0x7F);
        }
        else
        {
            key = Encoding.ASCII.GetBytes(Key);
        }
    }

    public byte NextByte()
    {
        byte result = key[i];
        // Advance to the next byte, wrapping around after the fourth.
        i++;
        if (i >= 4) i = 0;

        return result;
    }

    public override string ToString()
    {
        return Encoding.ASCII.GetString(key);
    }
    /// <summary>
    /// Returns the internal array itself, so caller edits change later NextByte results.
    /// </summary>
    public byte[] GetKeyBytes()
    {
        return key;
    }
}
