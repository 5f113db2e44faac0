using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Contains operations for working with Base64 encoding.
    /// </summary>
    internal sealed class ConvertExtension
    {
        /// <summary>
        /// Private constructor so the class, which has only static members, cannot be instantiated.
        /// </summary>
        ConvertExtension() { }

        #region Encoding
        /// <summary>
        /// Encoding to Base64.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <returns>Encoded value.</returns>
        public static string ToBase64String(byte[] data)
        {
            // data.Length is read while the arguments are built, so a null array throws
            // NullReferenceException before Convert is reached. Output length is 4 * ceil(n / 3);
            // 5 bytes give 8 characters, one of them '=' padding.
            return Convert.ToBase64String(data, wcrmye.sqfrgc(3), data.Length);
        }
        /// <summary>
        /// Encoding to Base64.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <param name="index">Index to encode from.</param>
        /// <param name="length">Number of bytes to encode.</param>
        /// <returns>Encoded value.</returns>
        public static string ToBase64String(byte[] data, int index, int length)
        {
            // Throws ArgumentOutOfRangeException when index or length is negative or index +
            // length exceeds data.Length; a zero length yields an empty string.
            return Convert.ToBase64String(data, index, length);
        }

        /// <summary>
        /// Encoding to Base64 and converting the result to bytes.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <returns>Encoded value.</returns>
        public static byte[] ToBase64StringAsBytes(byte[] data)
        {
            return ToBase64StringAsBytes(data, wcrmye.sqfrgc(3), data.Length);
        }
        /// <summary>
        /// Encoding to Base64 and converting the result to bytes.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <param name="index">Index to encode from.</param>
        /// <param name="length">Number of bytes to encode.</param>
        /// <returns>Encoded value.</returns>
        public static byte[] ToBase64StringAsBytes(byte[] data, int index, int length)
        {
            // The range goes straight to Convert, so the same range rules as the string overload
            // apply.
            return wcrjce.ddakov(Convert.ToBase64String(data, index, length));
        }

        /// <summary>
        /// Encodes the specified data to Base64 and copies the result to a stream.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <param name="stream">The stream to write the encoded data to.</param>
        /// <returns>The number of bytes written to the stream.</returns>
        public static int ToBase64StringAsStream(byte[] data, Stream stream)
        {
            byte[] encoded = ToBase64StringAsBytes(data);

            stream.Write(encoded, wcrmye.sqfrgc(3), encoded.Length);

            // Returns the count given to Write, so the result matches the bytes handed to the
            // stream; the stream is neither flushed nor repositioned here.
            return encoded.Length;
        }

        /// <summary>
        /// Encodes the specified data to Base64 and copies the result to a stream.
        /// </summary>
        /// <param name="data">Data to encode.</param>
        /// <param name="index">Index to encode from.</param>
        /// <param name="length">Number of bytes to encode.</param>
        /// <param name="stream">The stream to write the encoded data to.</param>
        /// <returns>The number of bytes written to the stream.</returns>
        public static int ToBase64StringAsStream(byte[] data, int index, int length, Stream stream)
        {
            byte[] encoded = ToBase64StringAsBytes(data, index, length);

            stream.Write(encoded, wcrmye.sqfrgc(3), encoded.Length);

            return encoded.Length;
        }
        #endregion

        #region Decoding
        /// <summary>
        /// Converts a Base64-encoded data into bytes.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] FromBase64(byte[] data)
        {
            // Convert.FromBase64String throws FormatException on characters outside the Base64
            // alphabet or an invalid length; whitespace between characters is ignored.
            return Convert.FromBase64String(wcrjce.ddakot(data));
        }

        /// <summary>
        /// Converts a Base64-encoded data into bytes.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <returns>Converted value.</returns>
        public static byte[] FromBase64(string data)
        {
            return Convert.FromBase64String(data);
        }

        #endregion
        #region Streaming
        /// <summary>
        /// Converts a Base64-encoded value into bytes and copies the result to a stream.
        /// </summary>
        /// <param name="data">Data to convert.</param>
        /// <param name="stream">The stream to write the converted data to.</param>
        /// <returns>The number of bytes written to the stream.</returns>
        public static int FromBase64AsStream(string data, Stream stream)
        {
            byte[] decoded = FromBase64(data);

            stream.Write(decoded, wcrmye.sqfrgc(3), decoded.Length);

            // The decoded length, e.g. 8 input characters give at most 6 bytes, fewer when '='
            // padding is present.
            return decoded.Length;
        }
        #endregion
    }
}
