/*
 * Encrypts and decrypts strings with a pass phrase using Rijndael in CBC mode with a 256-bit key
 * and a 256-bit block size. Encrypt derives the key from the pass phrase and a fresh random salt
 * via Rfc2898DeriveBytes. It returns Base64 of the salt, IV and cipher bytes joined in that order.
 * Decrypt splits that layout apart and repeats the derivation. Both directions must agree on the
 * 32-byte salt and IV lengths and on the iteration count, or stored values no longer decrypt.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CysaVik
{
    public class EncryptionHelper
    {
        /// <summary>
        /// Used only by Decrypt to compute the 32-byte salt and IV offsets; Encrypt hard-codes the
        /// same sizes, so changing this alone breaks decryption.
        /// </summary>
        private const int Keysize = 256;
        /// <summary>
        /// Changing this makes previously stored cipher texts derive a different key.
        /// </summary>
        private const int DerivationIterations = 1000;

        public static string Encrypt(string plainText, string passPhrase)
        {
            // Null or empty input yields an empty string, and Decrypt maps empty input back to
            // empty.
            if (String.IsNullOrEmpty(plainText))
            {
                return String.Empty;
            }
            byte[] salt = Generate256BitsOfRandomEntropy();
            // The IV is 32 bytes because the block size is set to 256 bits below.
            byte[] iv = Generate256BitsOfRandomEntropy();
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (var pdb = new Rfc2898DeriveBytes(passPhrase, salt, DerivationIterations))
            {
                var keyBytes = pdb.GetBytes(256 / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = 256;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, iv))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                cryptoStream.FlushFinalBlock();
                                // Create the final bytes as a concatenation of the random salt, the random initialization vector (iv) and the cipher bytes.
                                var cipherTextBytes = salt.Concat(iv).ToArray().Concat(memoryStream.ToArray()).ToArray();
                                memoryStream.Close();
                                cryptoStream.Close();
                                // Example: a 5-byte plain text pads to one 32-byte block, giving
                                // 32 + 32 + 32 = 96 bytes, which encode to 128 Base64 characters.
                                return Convert.ToBase64String(cipherTextBytes);
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            if (String.IsNullOrEmpty(cipherText))
            {
                return String.Empty;
            }
            // Get the complete stream of bytes that represent salt, iv and cipher text
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            // Extract the salt (first 32 bytes), then iv(32) and RealCipherText
            var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
            var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
            // Skipping 64 bytes and then taking Length minus 64 yields everything after the salt
            // and IV.
            var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();
            using (var pdb = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = pdb.GetBytes(256 / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.BlockSize = 256;
                    symmetricKey.Mode = CipherMode.CBC;
                    symmetricKey.Padding = PaddingMode.PKCS7;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // The buffer is sized to the cipher length, which is never smaller
                                // than the plain text because padding only adds bytes;
                                // decryptedByteCount cuts off the unused tail.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                memoryStream.Close();
                                cryptoStream.Close();
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }

        private static byte[] Generate256BitsOfRandomEntropy()
        {
            // Supplies both the salt and the IV, so each Encrypt call gives a different result for
            // the same input.
            var randomBytes = new byte[32];
            using (RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
