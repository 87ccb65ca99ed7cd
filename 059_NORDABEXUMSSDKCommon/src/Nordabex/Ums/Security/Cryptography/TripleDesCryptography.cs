using System;
using ExtensionsCryptoUtils = Nordabex.Extensions.Security.Cryptography.CryptoUtils;

namespace Nordabex.Ums.Security.Cryptography
{
    /// <summary>
    /// Triple DES encryption of the stored secrets (SSN, bank account numbers, passwords).
    /// Uses the project's Triple DES of <see cref="Nordabex.Extensions.Security.Cryptography.CryptoUtils"/>,
    /// so bytes written by one side decrypt on the other.
    /// </summary>
    public sealed class TripleDesCryptography : IDisposable
    {
        /// <summary>
        /// Encrypts the text.
        /// </summary>
        public byte[] Encrypt(string plainText)
        {
            return ExtensionsCryptoUtils.ComputeTripleDesHash(plainText);
        }

        /// <summary>
        /// Decrypts bytes made by <see cref="Encrypt"/>.
        /// </summary>
        public string Decrypt(byte[] encrypted)
        {
            return ExtensionsCryptoUtils.DecryptTripleDes(encrypted);
        }

        /// <summary>
        /// Encrypts the text and returns the cipher as base64.
        /// </summary>
        public string EncryptToBase64String(string plainText)
        {
            return Convert.ToBase64String(Encrypt(plainText));
        }

        /// <summary>
        /// Encrypts the text and returns the cipher as hex digits.
        /// </summary>
        public string EncryptToHexString(string plainText)
        {
            return ExtensionsCryptoUtils.ToHexEncodedString(Encrypt(plainText));
        }

        /// <summary>
        /// Decrypts bytes made by <see cref="Encrypt"/> without keeping an instance.
        /// </summary>
        public static string Decipher(byte[] encrypted)
        {
            using (var cryptography = new TripleDesCryptography())
            {
                return cryptography.Decrypt(encrypted);
            }
        }

        public void Dispose()
        {
        }
    }
}
