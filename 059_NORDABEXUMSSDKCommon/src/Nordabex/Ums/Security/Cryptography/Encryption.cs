using System;

namespace Nordabex.Ums.Security.Cryptography
{
    /// <summary>
    /// Triple DES encryption of text to text: the cipher travels as base64.
    /// </summary>
    public static class Encryption
    {
        public static string Encrypt(string plainText)
        {
            return CryptoUtils.EncryptToBase64String(plainText);
        }

        public static string Decrypt(string encrypted)
        {
            return TripleDesCryptography.Decipher(Convert.FromBase64String(encrypted));
        }
    }
}
