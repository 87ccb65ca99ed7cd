/*
 * Wraps TripleDesCryptography in static calls: encryption creates and disposes an instance on
 * every call and returns Base64 text, while decryption goes through TripleDesCryptography's static
 * Decipher on a byte array.
 */
using System;

namespace Nordabex.Ums.Security.Cryptography
{
    /// <summary>
    /// Static Triple DES helpers over <see cref="TripleDesCryptography"/>.
    /// </summary>
    public static class CryptoUtils
    {
        public static string EncryptToBase64String(string plainText)
        {
            using (var cryptography = new TripleDesCryptography())
            {
                return cryptography.EncryptToBase64String(plainText);
            }
        }

        public static string Decrypt(byte[] encrypted)
        {
            return TripleDesCryptography.Decipher(encrypted);
        }
    }
}
