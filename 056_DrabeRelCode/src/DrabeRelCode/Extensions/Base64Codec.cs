/*
 * Converts between byte arrays and Base64 text, and encoding passes its Base64 string through
 * upnmlv.flqcyi.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class Base64Codec
    {
        private Base64Codec()
        {
        }
        public static byte[] Encode(byte[] data)
        {
            // The Base64 conversion starts at the offset returned by upnrho.qvqupb(3) and covers
            // data.Length bytes.
            return upnmlv.flqcyi(Convert.ToBase64String(data, upnrho.qvqupb(3), data.Length));
        }
        public static byte[] Decode(string text)
        {
            // Malformed Base64 throws FormatException, and a null text throws
            // ArgumentNullException.
            return Convert.FromBase64String(text);
        }
    }
}
