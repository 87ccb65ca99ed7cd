using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nordabex.Provider.Abstractions.Cryptography
{
    /// <summary>
    /// Provides static helper methods for cryptography.
    /// </summary>
    public static class CryptoUtils
    {
        /// <summary>
        /// Calculates MD5 hash and returns its raw bytes.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>Byte array of calculated MD5 hash.</returns>
        public static byte[] ComputeMd5Hash(byte[] buffer)
        {
            using (var csp = new MD5CryptoServiceProvider())
            {
                // A null buffer throws from ComputeHash. The result is always 16 bytes.
                return csp.ComputeHash(buffer);
            }
        }

        /// <summary>
        /// Calculates MD5 hash and returns its raw bytes.
        /// </summary>
        /// <param name="inputStream">Input stream.</param>
        /// <returns>Byte array of calculated MD5 hash.</returns>
        public static byte[] ComputeMd5Hash(Stream inputStream)
        {
            using (var csp = new MD5CryptoServiceProvider())
            {
                // The stream is read from its current position to the end and is not rewound or
                // closed.
                return csp.ComputeHash(inputStream);
            }
        }

        /// <summary>
        /// Computes HMAC-MD5 of given key and input string.
        /// </summary>
        /// <param name="key">HMAC key.</param>
        /// <param name="value">Input string.</param>
        /// <returns>Computed HMAC hash.</returns>
        public static string ComputeHmacMd5(string key, string value)
        {
            // ASCII encoding turns each character outside the 0 to 127 range into '?', so
            // different non-ASCII keys or values can give the same HMAC.
            byte[] keyBytes = Encoding.ASCII.GetBytes(key);
            byte[] valueBytes = Encoding.ASCII.GetBytes(value);
            using (var hmac = new HMACMD5(keyBytes))
            {
                var hashed = hmac.ComputeHash(valueBytes);
                // The HMAC-MD5 result is 16 bytes, which becomes 32 lowercase hex characters.
                return ToHexEncodedString(hashed);
            }
        }

        /// <summary>
        /// Converts a Byte[] into an HEX encoded string.
        /// </summary>
        /// <param name="hashed">Byte array to be converted.</param>
        /// <returns>HEX encoded string.</returns>
        public static string ToHexEncodedString(byte[] hashed)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (byte value in hashed)
            {
                // Each byte becomes exactly two lowercase digits with a leading zero kept, for
                // example 10 becomes "0a". An empty array returns an empty string.
                stringBuilder.AppendFormat("{0:x2}", value);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns its raw bytes.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>Byte array of calculated SHA-256 hash.</returns>
        public static byte[] ComputeSha256Hash(byte[] buffer)
        {
            using (var csp = new SHA256CryptoServiceProvider())
            {
                // The result is always 32 bytes, which is 64 hex characters or 44 base64
                // characters.
                return csp.ComputeHash(buffer);
            }
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns its raw bytes.
        /// </summary>
        /// <param name="inputStream">Input stream.</param>
        /// <returns>Byte array of calculated SHA-256 hash.</returns>
        public static byte[] ComputeSha256Hash(Stream inputStream)
        {
            using (var csp = new SHA256CryptoServiceProvider())
            {
                return csp.ComputeHash(inputStream);
            }
        }

        /// <summary>
        /// Calculates MD5 hash and returns it as base64 encoded string.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>Base64 encoded MD5 string.</returns>
        public static string Md5Base64String(byte[] buffer)
        {
            // The 16-byte MD5 result gives a 24-character base64 string ending in "==".
            return Convert.ToBase64String(ComputeMd5Hash(buffer));
        }

        /// <summary>
        /// Calculates MD5 hash and returns it as base64 encoded string.
        /// </summary>
        /// <param name="plainText">Input string.</param>
        /// <returns>Base64 encoded MD5 string.</returns>
        public static string Md5Base64String(string plainText)
        {
            // Encoding.Default depends on the platform, so the same text can hash differently
            // across machines. The same applies to the other string overloads below.
            return Md5Base64String(Encoding.Default.GetBytes(plainText));
        }

        /// <summary>
        /// Calculates MD5 hash and returns it as HEX encoded string.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>HEX encoded MD5 string.</returns>
        public static string Md5HexEncodedString(byte[] buffer)
        {
            return ToHexEncodedString(ComputeMd5Hash(buffer));
        }

        /// <summary>
        /// Calculates MD5 hash and returns it as HEX encoded string.
        /// </summary>
        /// <param name="plainText">Input string.</param>
        /// <returns>HEX encoded MD5 string.</returns>
        public static string Md5HexEncodedString(string plainText)
        {
            return Md5HexEncodedString(Encoding.Default.GetBytes(plainText));
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns it as base64 encoded string.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>Base64 encoded SHA-256 string.</returns>
        public static string Sha256Base64String(byte[] buffer)
        {
            return Convert.ToBase64String(ComputeSha256Hash(buffer));
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns it as base64 encoded string.
        /// </summary>
        /// <param name="plainText">Input string.</param>
        /// <returns>Base64 encoded SHA-256 string.</returns>
        public static string Sha256Base64String(string plainText)
        {
            return Sha256Base64String(Encoding.Default.GetBytes(plainText));
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns it as HEX encoded string.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <returns>HEX encoded SHA-256 string.</returns>
        public static string Sha256HexEncodedString(byte[] buffer)
        {
            return ToHexEncodedString(ComputeSha256Hash(buffer));
        }

        /// <summary>
        /// Calculates SHA-256 hash and returns it as HEX encoded string.
        /// </summary>
        /// <param name="plainText">Input string.</param>
        /// <returns>HEX encoded SHA-256 string.</returns>
        public static string Sha256HexEncodedString(string plainText)
        {
            return Sha256HexEncodedString(Encoding.Default.GetBytes(plainText));
        }
    }
}
