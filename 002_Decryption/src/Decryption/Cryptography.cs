using System.Globalization;

namespace Decryption
{
    /// <summary>
    /// Reads licence keys and hidden keys. The cipher is not in the tree and is not rebuilt:
    /// DecryptFromByteArray yields no plain text, so no key decodes and every licence check stays
    /// unlicensed (demo period). The hex parsing is a plain format.
    /// </summary>
    public static class Cryptography
    {
        public static string DecryptFromByteArray(byte[] data, string password)
        {
            return string.Empty;
        }

        /// <summary>
        /// "0aFF" gives { 0x0A, 0xFF }. Text that is not hex, or has an odd length, gives an empty array.
        /// </summary>
        public static byte[] GetBytesFromHexString(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0)
            {
                return new byte[0];
            }

            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return new byte[0];
                }
            }

            return bytes;
        }
    }
}
