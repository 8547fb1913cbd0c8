/*
 * Turns settings text into a Base64 string and back using AES through RijndaelManaged. Each call
 * derives the key from a fixed passphrase and the shared salt with Rfc2898DeriveBytes. Encryption
 * writes a 4-byte IV length, the random IV and then the ciphertext into one buffer, and decryption
 * reads that same layout back through ReadByteArray, so each method only works on the other's
 * output. Empty input throws, while a decryption failure of any kind returns null.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Helper
{
    public class Crypto
    {
        /// <summary>
        /// Shared by both methods so the derived key matches on each side; changing these bytes
        /// makes earlier output undecryptable, and DecryptStringAes then returns null.
        /// </summary>
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Encrypt the given string using AES.  The string can be decrypted using 
        /// DecryptStringAes().
        /// </summary>
        /// <param name="plainText">The text to encrypt.</param>
        public string EncryptStringAes(string plainText)
        {
            // Null and empty both throw here, before the try, so callers get an
            // ArgumentNullException rather than a null result.
            if (string.IsNullOrEmpty(plainText))
            {
                throw new ArgumentNullException("plainText");
            }

            string outStr = null;                       // Encrypted string to return
            RijndaelManaged aesAlg = null;              // RijndaelManaged object used to encrypt the data.

            try
            {
                // generate the key from the shared secret and the salt
                var key = new Rfc2898DeriveBytes("PASSWORD_PLACEHOLDER", salt);

                // Create a RijndaelManaged object
                aesAlg = new RijndaelManaged();
                // RijndaelManaged defaults to a 256-bit key, so 32 bytes are taken from the
                // derivation; the IV is left as the random one the object generated, which is why
                // it must travel with the ciphertext.
                aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // prepend the IV
                    msEncrypt.Write(BitConverter.GetBytes(aesAlg.IV.Length), 0, sizeof(int));
                    // With a 16-byte IV the buffer starts with the four bytes of the int 16 in
                    // this machine's byte order, then the 16 IV bytes, and the ciphertext begins
                    // at offset 20.
                    msEncrypt.Write(aesAlg.IV, 0, aesAlg.IV.Length);
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                    }
                    // ToArray runs only after the writer and CryptoStream are disposed, which
                    // flushes the final padded block; reading inside those blocks would lose it.
                    // ToArray still works on the closed MemoryStream.
                    outStr = Convert.ToBase64String(msEncrypt.ToArray());
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            // Return the encrypted bytes from the memory stream.
            return outStr;
        }

        /// <summary>
        /// Decrypt the given string.  Assumes the string was encrypted using 
        /// EncryptStringAes().
        /// </summary>
        /// <param name="cipherText">The text to decrypt.</param>
        public string DecryptStringAes(string cipherText)
        {
            // Unlike every later failure, a null or empty argument throws instead of returning
            // null.
            if (string.IsNullOrEmpty(cipherText))
            {
                throw new ArgumentNullException("cipherText");
            }

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged aesAlg = null;

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;
            try
            {
                // generate the key from the shared secret and the salt
                var key = new Rfc2898DeriveBytes("PASSWORD_PLACEHOLDER", salt);

                // Create the streams used for decryption.                
                byte[] bytes = Convert.FromBase64String(cipherText);
                using (MemoryStream msDecrypt = new MemoryStream(bytes))
                {
                    // Create a RijndaelManaged object
                    // with the specified key and IV.
                    aesAlg = new RijndaelManaged();
                    // Must yield the same key as EncryptStringAes: same passphrase, salt, default
                    // iteration count and key size.
                    aesAlg.Key = key.GetBytes(aesAlg.KeySize / 8);
                    // Get the initialization vector from the encrypted stream
                    aesAlg.IV = ReadByteArray(msDecrypt);
                    // Create a decrytor to perform the stream transform.
                    ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                    // The CryptoStream reads from msDecrypt's current position, which
                    // ReadByteArray has already moved past the length prefix and the IV.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                    }
                }

            }
            catch (Exception)
            {
                // Bad Base64, a malformed prefix, a wrong key or corrupt padding all end here as
                // null, so callers must check the result for null.
                return null;
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (aesAlg != null)
                    aesAlg.Clear();
            }

            return plaintext;
        }

        /// <summary>
        /// Read the byte array from the stream
        /// </summary>
        /// <param name="s">The stream to read the array from.  The first 4 bytes are
        /// assumed to be an int, which is the length of the array.</param>
        private static byte[] ReadByteArray(Stream s)
        {
            var rawLength = new byte[sizeof(int)];
            // Reads back the prefix that EncryptStringAes wrote with BitConverter, in the same
            // byte order.
            if (s.Read(rawLength, 0, rawLength.Length) != rawLength.Length)
            {
                throw new SystemException("Stream did not contain properly formatted byte array");
            }

            // A length larger than the bytes left makes the next read come up short and throw; a
            // negative one fails in the allocation. DecryptStringAes catches both.
            var buffer = new byte[BitConverter.ToInt32(rawLength, 0)];
            if (s.Read(buffer, 0, buffer.Length) != buffer.Length)
            {
                throw new SystemException("Did not read byte array properly");
            }

            return buffer;
        }
    }
}
