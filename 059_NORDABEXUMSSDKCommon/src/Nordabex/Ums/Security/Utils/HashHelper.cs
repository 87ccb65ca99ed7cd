using System.IO;
using Nordabex.Extensions.Security.Cryptography;

namespace Nordabex.Ums.Security.Utils
{
    /// <summary>
    /// Hashes over the project's <see cref="CryptoUtils"/>.
    /// </summary>
    public static class HashHelper
    {
        public static byte[] ComputeSha256Hash(byte[] buffer)
        {
            return CryptoUtils.ComputeSha256Hash(buffer);
        }

        public static byte[] ComputeSha256Hash(Stream inputStream)
        {
            return CryptoUtils.ComputeSha256Hash(inputStream);
        }

        public static byte[] ComputeMd5Hash(byte[] buffer)
        {
            return CryptoUtils.ComputeMd5Hash(buffer);
        }

        /// <summary>
        /// HMAC-MD5 of the value under the key, as lowercase hex.
        /// </summary>
        public static string ComputeHmacMd5(string key, string value)
        {
            return CryptoUtils.ComputeHmacMd5(key, value);
        }

        /// <summary>
        /// MD5 of the text, as lowercase hex.
        /// </summary>
        public static string ComputeStandardMD5(string plainText)
        {
            return CryptoUtils.Md5HexEncodedString(plainText);
        }

        public static string Sha256HexEncodedString(string plainText)
        {
            return CryptoUtils.Sha256HexEncodedString(plainText);
        }
    }
}
