/*
 * Static hashing and encoding helpers: MD5 and SHA-256 digests over bytes, streams or text, an
 * HMAC-MD5 digest, Triple DES encryption and decryption with a built-in key and IV, and Base64 or
 * lowercase hex output. Text is turned into bytes first, but the encoding differs between methods
 * (UTF-8, ASCII or Encoding.Default), so the same text can give different digests across
 * overloads. Each call creates and disposes its own algorithm object, so nothing is shared between
 * calls.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nordabex.Extensions.Security.Cryptography
{
    public static class CryptoUtils
    {
        public static byte[] ComputeMd5Hash(byte[] buffer)
        {
            using (var md5Hasher = new MD5CryptoServiceProvider())
            {
                return md5Hasher.ComputeHash(buffer);
            }
        }

        /// <summary>
        /// Reads the stream from its current position to the end. The caller keeps ownership, and
        /// the stream is not rewound.
        /// </summary>
        public static byte[] ComputeMd5Hash(System.IO.Stream inputStream)
        {
            using (var md5Hasher = new MD5CryptoServiceProvider())
            {
                return md5Hasher.ComputeHash(inputStream);
            }
        }


        /// <summary>
        /// Uses UTF-8 here, unlike the Md5Base64String and Md5HexEncodedString string overloads,
        /// which use Encoding.Default. The two agree on .NET Core, where Encoding.Default is UTF-8,
        /// but can differ for non-ASCII text on .NET Framework, where it is the ANSI code page.
        /// </summary>
        public static byte[] ComputeMd5Hash(string input)
        {
            return ComputeMd5Hash(Encoding.UTF8.GetBytes(input));
        }

        public static string Md5HashToBase64String(string input)
        {
            return ToBase64String(ComputeMd5Hash(input));
        }

        public static string ComputeHmacMd5(string key, string value)
        {
            // ASCII encoding turns every non-ASCII character into '?', so keys or values that
            // differ only in such characters produce the same HMAC.
            var keyBytes = Encoding.ASCII.GetBytes(key);
            var valueBytes = Encoding.ASCII.GetBytes(value);
            using (var hmac = new System.Security.Cryptography.HMACMD5(keyBytes))
            {
                var hashValue = hmac.ComputeHash(valueBytes);
                return ToHexEncodedString(hashValue);
            }
        }

        public static string ToHexEncodedString(byte[] hashed)
        {
            var builder = new StringBuilder();
            foreach (byte b in hashed)
                builder.AppendFormat("{0:x2}", b);
            return builder.ToString();
        }

        public static byte[] ComputeSha256Hash(byte[] buffer)
        {
            using (var sha256Hasher = new SHA256CryptoServiceProvider())
            {
                return sha256Hasher.ComputeHash(buffer);
            }
        }

        public static byte[] ComputeSha256Hash(Stream inputStream)
        {
            using (var sha256Hasher = new SHA256CryptoServiceProvider())
            {
                return sha256Hasher.ComputeHash(inputStream);
            }
        }

        public static string Md5Base64String(byte[] buffer)
        {
            return System.Convert.ToBase64String(CryptoUtils.ComputeMd5Hash(buffer));
        }

        public static string Md5Base64String(string plainText)
        {
            return CryptoUtils.Md5Base64String(Encoding.Default.GetBytes(plainText));
        }

        public static string Md5HexEncodedString(byte[] buffer)
        {
            return Nordabex.Extensions.Security.Cryptography.CryptoUtils.ToHexEncodedString(CryptoUtils.ComputeMd5Hash(buffer));
        }

        public static string Md5HexEncodedString(string plainText)
        {
            return CryptoUtils.Md5HexEncodedString(Encoding.Default.GetBytes(plainText));
        }

        public static string Sha256Base64String(byte[] buffer)
        {
            return System.Convert.ToBase64String(CryptoUtils.ComputeSha256Hash(buffer));
        }

        public static string Sha256Base64String(string plainText)
        {
            return CryptoUtils.Sha256Base64String(Encoding.Default.GetBytes(plainText));
        }

        public static string Sha256HexEncodedString(byte[] buffer)
        {
            return Nordabex.Extensions.Security.Cryptography.CryptoUtils.ToHexEncodedString(CryptoUtils.ComputeSha256Hash(buffer));
        }

        public static string Sha256HexEncodedString(string plainText)
        {
            return CryptoUtils.Sha256HexEncodedString(Encoding.Default.GetBytes(plainText));
        }

        /// <summary>
        /// Encrypts with Triple DES using the provider's defaults, CBC mode and PKCS7 padding.
        /// Output length is the input length rounded up to the next multiple of 8, with a full
        /// extra block when the input is already aligned: 5 bytes give 8, and 8 bytes give 16.
        /// </summary>
        public static byte[] ComputeTripleDesHash(byte[] input)
        {
            using (var hasher = new TripleDESCryptoServiceProvider())
            {
                if (input == null)
                {
                    throw new System.ArgumentNullException(nameof(input));
                }

                // The key is the UTF-16 bytes of a fixed string and the IV the ASCII bytes of
                // another. DecryptTripleDes derives them the same way, and the two must stay
                // identical or decryption fails on padding.
                hasher.Key = System.Text.Encoding.Unicode.GetBytes("CHANGEME");
                hasher.IV = System.Text.Encoding.ASCII.GetBytes("CHANGEME");

                var transform = hasher.CreateEncryptor(hasher.Key, hasher.IV);

                byte[] inputBytes = input;

                return transform.TransformFinalBlock(inputBytes, 0, inputBytes.Length);
            }
        }

        public static string DecryptTripleDes(byte[] encrypted)
        {
            using (var hasher = new TripleDESCryptoServiceProvider())
            {
                if (encrypted == null)
                    throw new System.ArgumentNullException(nameof(encrypted));
                if (encrypted.Length == 0)
                    throw new System.ArgumentException(nameof(encrypted));

                hasher.Key = System.Text.Encoding.Unicode.GetBytes("CHANGEME");
                hasher.IV = System.Text.Encoding.ASCII.GetBytes("CHANGEME");

                var transform = hasher.CreateDecryptor(hasher.Key, hasher.IV);

                // The plaintext is decoded as ASCII, which matches the ASCII encoding used by the
                // char[] and string overloads of ComputeTripleDesHash.
                return System.Text.Encoding.ASCII.GetString(transform.TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }

        public static byte[] ComputeTripleDesHash(char[] input)
        {
            if (input == null)
                throw new System.ArgumentNullException("chrInput");

            // The char[] and string overloads both encode as ASCII before encrypting.
            return ComputeTripleDesHash(System.Text.Encoding.ASCII.GetBytes(input));
        }

        public static byte[] ComputeTripleDesHash(string input)
        {
            if (input == null)
                throw new System.ArgumentNullException(nameof(input));

            return ComputeTripleDesHash(input.ToCharArray());
        }

        /// <summary>
        /// Round trip: TripleDesToBase64String, then Convert.FromBase64String and DecryptTripleDes,
        /// returns the original ASCII text.
        /// </summary>
        public static string TripleDesToBase64String(string input)
        {
            return ToBase64String(ComputeTripleDesHash(input));
        }

        /// <summary>
        /// Declared as an extension so that byte arrays can call .ToBase64String() directly.
        /// </summary>
        public static string ToBase64String(this byte[] buffer)
        {
            return System.Convert.ToBase64String(buffer);
        }
    }
}
