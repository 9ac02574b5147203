// Stand-in for the Windows Runtime class Windows.Security.Cryptography.CryptographicBuffer, which
// Linux lacks: only the four methods that the library calls, done with .NET's own Base64 and UTF-8.
// A plain byte array takes the place of the Windows Runtime buffer.
namespace Windows.Security.Cryptography
{
    using System;
    using System.Text;

    public static class CryptographicBuffer
    {
        public static byte[] ConvertStringToBinary(string value, BinaryStringEncoding encoding)
        {
            return Encoding.UTF8.GetBytes(value);
        }

        public static string ConvertBinaryToString(BinaryStringEncoding encoding, byte[] buffer)
        {
            return Encoding.UTF8.GetString(buffer);
        }

        public static string EncodeToBase64String(byte[] buffer)
        {
            return Convert.ToBase64String(buffer);
        }

        public static byte[] DecodeFromBase64String(string value)
        {
            return Convert.FromBase64String(value);
        }
    }
}
