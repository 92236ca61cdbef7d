/*
 * Encrypts and decrypts strings with AES, using a key derived from a password by PBKDF2
 * (Rfc2898DeriveBytes) with a fixed salt and iteration count. Encrypt derives a 32-byte key, keeps
 * the IV that Aes.Create generates, and returns the base64 ciphertext and base64 IV joined by ';'.
 * Decrypt splits that string, derives the same key again from the same password and reverses the
 * transform. The two private helpers do the stream work and reject null or empty inputs with
 * ArgumentNullException.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace com.siemens.hearing.arc.androidapp.EndOfLife.Encryption
{
    public static class EncryptionService
    {
        /// <summary>
        /// Every key derivation uses this salt, so changing it makes all earlier outputs impossible
        /// to decrypt.
        /// </summary>
        private static readonly byte[] _aesSalt = Encoding.UTF8.GetBytes("AES_SALT_PLACEHOLDER");

        /// <summary>
        /// The salt and iteration count are fixed, so the same password always yields the same key.
        /// The default of 32 bytes gives a 256-bit AES key.
        /// </summary>
        private static byte[] CreateKey(string password, int keyBytes = 32)
        {
            // Encrypt and Decrypt must use the same count, or the keys will differ.
            const int Iterations = 300;
            var keyGenerator = new Rfc2898DeriveBytes(password, _aesSalt, Iterations);
            return keyGenerator.GetBytes(keyBytes);
        }

        /// <summary>
        /// Aes.Create supplies a fresh random IV, so encrypting the same text twice gives different
        /// results. An empty clearValue throws ArgumentNullException from the helper.
        /// </summary>
        public static string Encrypt(this string clearValue, string encryptionKey)
        {
            try
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = CreateKey(encryptionKey);
                    var encryptedValue = AesEncryptStringToBytes(clearValue, aes.Key, aes.IV);
                    // Base64 output never contains ';', so the separator is unambiguous. A 16-byte
                    // IV becomes 24 base64 characters after the ';'.
                    string encryptionResult = Convert.ToBase64String(encryptedValue) + ";" + Convert.ToBase64String(aes.IV);
                    return encryptionResult;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public static string Decrypt(this string encryptedValue, string encryptionKey)
        {
            try
            {
                // Example: for "abc=;xyz=", IndexOf gives 4, so the IV is Substring(5, 9-4-1=4),
                // which is "xyz=". Input with no ';' makes the next Substring get a length of -1,
                // so it throws ArgumentOutOfRangeException.
                var aesIv = encryptedValue.Substring(encryptedValue.IndexOf(';') + 1, encryptedValue.Length - encryptedValue.IndexOf(';') - 1);
                encryptedValue = encryptedValue.Substring(0, encryptedValue.IndexOf(';'));

                return AesDecryptStringFromBytes(Convert.FromBase64String(encryptedValue), CreateKey(encryptionKey), Convert.FromBase64String(aesIv));
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        private static byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }

            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("iv");
            }
            byte[] cipherText;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                using (MemoryStream inputStream = new MemoryStream())
                {
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(inputStream, encryptor, CryptoStreamMode.Write))
                        {
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                swEncrypt.Write(plainText);
                            }
                        }
                    }
                    // ToArray runs only after the CryptoStream is disposed, because disposing
                    // writes the final padded block. Reading the array earlier would cut off the
                    // ciphertext.
                    cipherText = inputStream.ToArray();
                }
            }
            return cipherText;
        }

        private static string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException("key");
            }
            if (iv == null || iv.Length == 0)
            {
                throw new ArgumentNullException("iv");
            }
            string plaintext = null;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                using (MemoryStream inputStream = new MemoryStream(cipherText))
                {
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // StreamReader decodes as UTF-8 by default, which matches the
                                // StreamWriter default used when encrypting.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return plaintext;
        }
    }
}
