namespace DrabeRelCode.Extensions
{
    using System;

    /// <summary>
    /// Helper methods to implement the Murmur Hash 3 algorithm
    /// </summary>
    internal static class MurmurHash3Helpers
    {
        /// <summary>
        /// Block read - if your platform needs to do endian-swapping or can only handle aligned reads, do it here
        /// </summary>
        /// <param name="source">The source array containing a series of bytes</param>
        /// <param name="position">The offset to begin extracting a UInt64 value</param>
        /// <returns>A UInt64 value</returns>
        public static ulong GetUInt64(byte[] source, int position)
        {
            return BitConverter.ToUInt64(source, position);
        }

        /// <summary>
        /// Calculates the Left Rotate of the specified value
        /// </summary>
        /// <param name="value">The value to rotate</param>
        /// <param name="shift">The amount to shift by</param>
        /// <returns>The product of the Left Rotate</returns>
        public static ulong Rotl64(ulong value, int shift)
        {
            return (value << (shift & 63)) | (value >> (64 - shift & 63));
        }
    }
}
