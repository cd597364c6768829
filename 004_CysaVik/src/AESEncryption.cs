using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CysaVik
{
    /// <summary>
    /// Encrypts stored passwords with AES-256 (CBC, key from the pass phrase by PBKDF2-SHA256).
    /// Layout: the prefix, then Base64 of 16 bytes salt, 16 bytes IV and the cipher bytes.
    /// Text without the prefix is the legacy format of EncryptionHelper (Rijndael, 256-bit block),
    /// which Decrypt still reads so that callers can store it again in the current format.
    /// </summary>
    public static class AESEncryption
    {
        private const string cPrefix = "AES2:";
        private const int cSaltSize = 16;
        private const int cIvSize = 16;
        private const int cIterations = 10000;

        /// <summary>
        /// An empty or null text encrypts to an empty string.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return string.Empty;
            }
            byte[] salt = new byte[cSaltSize];
            byte[] iv = new byte[cIvSize];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
                rng.GetBytes(iv);
            }
            using (var aes = CreateAes(passPhrase, salt))
            using (var encryptor = aes.CreateEncryptor(aes.Key, iv))
            {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                return cPrefix + Convert.ToBase64String(salt.Concat(iv).Concat(cipherBytes).ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            return Decrypt(cipherText, passPhrase, out _);
        }

        /// <summary>
        /// wasLegacy tells whether the text was in the legacy format (and should be encrypted again).
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase, out bool wasLegacy)
        {
            wasLegacy = false;
            if (string.IsNullOrEmpty(cipherText))
            {
                return string.Empty;
            }
            if (IsLegacyFormat(cipherText))
            {
                wasLegacy = true;
                return EncryptionHelper.Decrypt(cipherText, passPhrase);
            }
            byte[] data = Convert.FromBase64String(cipherText.Substring(cPrefix.Length));
            byte[] salt = data.Take(cSaltSize).ToArray();
            byte[] iv = data.Skip(cSaltSize).Take(cIvSize).ToArray();
            byte[] cipherBytes = data.Skip(cSaltSize + cIvSize).ToArray();
            using (var aes = CreateAes(passPhrase, salt))
            using (var decryptor = aes.CreateDecryptor(aes.Key, iv))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
            }
        }

        /// <summary>
        /// True for a non-empty text that is not in the current format.
        /// </summary>
        public static bool IsLegacyFormat(string cipherText)
        {
            return !string.IsNullOrEmpty(cipherText) && !cipherText.StartsWith(cPrefix, StringComparison.Ordinal);
        }

        private static Aes CreateAes(string passPhrase, byte[] salt)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (var pdb = new Rfc2898DeriveBytes(passPhrase ?? string.Empty, salt, cIterations, HashAlgorithmName.SHA256))
            {
                aes.Key = pdb.GetBytes(32);
            }
            return aes;
        }
    }

    /// <summary>
    /// The pass phrase with which the program encrypts the passwords it stores.
    /// </summary>
    public static class PasswordManager
    {
        public static string GetEncryptionPassPhrase()
        {
            return AppData.AppNamePlusVersion;
        }
    }
}
