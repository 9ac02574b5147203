/*
 * Scrambles text reversibly: Encode XORs each character with the key, reverses the characters,
 * then Base64-encodes their UTF-8 bytes. Decode undoes these steps in reverse order with the same
 * key. EncodeIfNeeded uses the file name as the key and returns .png, .jpg and .jpeg data
 * unchanged.
 */
namespace Torrarex.Win10.Utils.Cryptography
{
    using System;
    using System.Text;

    using Windows.Security.Cryptography;
    using System.IO;

    public static class Obfuscator
    {
        public static string Encode(this string message, string key)
        {
            try
            {
                var sourceStringBuilder = new StringBuilder();
                for (int i = 0; i < message.Length; i++)
                {
                    // The key index wraps, so with a 3-character key, message index 4 uses key[1];
                    // an empty key throws DivideByZeroException.
                    sourceStringBuilder.Append((char)(message[i] ^ key[i % key.Length]));
                }

                var result = sourceStringBuilder.ToString().ToCharArray();
                // Swaps the two ends inward with three XORs; with an odd length, the middle
                // character stays in place.
                for (int i = 0, j = message.Length - 1; i < j; i++, j--)
                {
                    result[i] = (char)(result[i] ^ result[j]);
                    result[j] = (char)(result[j] ^ result[i]);
                    result[i] = (char)(result[i] ^ result[j]);
                }

                return CryptographicBuffer.EncodeToBase64String(CryptographicBuffer.ConvertStringToBinary(new string(result), BinaryStringEncoding.Utf8));

            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string Decode(this string input, string key)
        {
            // Null, empty or whitespace-only input is returned as is, without Base64 decoding.
            if (string.IsNullOrWhiteSpace(input) || string.IsNullOrEmpty(input))
            {
                return input;
            }

            var enc = CryptographicBuffer.DecodeFromBase64String(input);
            char[] chars = CryptographicBuffer.ConvertBinaryToString(BinaryStringEncoding.Utf8, enc).ToCharArray();
            int l = chars.Length - 1;

            // The reversal comes first because Encode reversed last; the XOR pass then restores
            // the original text.
            for (int i = 0; i < l; i++, l--)
            {
                chars[i] ^= chars[l];
                chars[l] ^= chars[i];
                chars[i] ^= chars[l];
            }

            var source = new string(chars);

            var builder = new StringBuilder();
            for (int i = 0; i < source.Length; i++)
            {
                builder.Append((char)(source[i] ^ key[i % key.Length]));
            }

            return builder.ToString();
        }

        public static bool EncodingNeeded(string fileName)
        {
            var extension = Path.GetExtension(fileName);

            // Path.GetExtension keeps the dot and the comparison is case-sensitive, so ".PNG" is
            // still encoded.
            return extension != ".png" && extension != ".jpg" && extension != ".jpeg";
        }

        public static string EncodeIfNeeded(string data, string fileName)
        {
            return EncodingNeeded(fileName) ? data.Encode(fileName) : data;
        }
    }
}
