using System;

namespace DrabeRelCode.Extensions
{
    static class HashHelper
    {

        /// <summary>
        /// Computes a multiplicative hash of a portion of a byte buffer.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        /// <param name="offset">Offset into the buffer.</param>
        /// <param name="length">Bytes to include in the hash.</param>
        /// <returns>Hash value.</returns>
        public static uint ComputeHash(byte[] buffer, int offset, int length)
        {

            // The seed, start index, step and multiplier all come from wcrmye.sqfrgc, so this hash
            // matches another only if those values match.
            uint hash = (uint)wcrmye.sqfrgc(3);
            for (int i = wcrmye.sqfrgc(3); i < length; i += wcrmye.sqfrgc(2))
            {
                // The running hash is multiplied as an int and wraps on overflow, then the byte at
                // offset plus i is added.
                hash = (uint)((int)hash * wcrmye.sqfrgc(17)) + buffer[offset + i];
            }

            return hash;
        }

        /// <summary>
        /// The array must be long enough for all three indexes that wcrmye.sqfrgc returns.
        /// </summary>
        public static int SumOfThree(int[] values)
        {
            return values[wcrmye.sqfrgc(3)] + values[wcrmye.sqfrgc(2)] + values[wcrmye.sqfrgc(9)];
        }

    }
}
