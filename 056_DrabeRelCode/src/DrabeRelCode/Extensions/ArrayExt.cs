using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class ArrayExt
    {
        /// <summary>
        /// Calculates a 32-bit FNV-1a hash code for a string.
        /// </summary>
        /// <param name="text">The string to calculate the hash code for.</param>
        /// <returns>
        /// An <see cref="UInt32"/> that represents the hash code for the given string,
        /// or 0 when the string is null.
        /// </returns>
        internal static uint ComputeHash(string text)
        {
            uint hash = 0;

            if (text != null)
            {
                hash = 2166136261u;

                var idx = 0;

                while (idx < text.Length)
                {
                    hash = (text[idx] ^ hash) * 16777619u;
                    idx += 1;
                }
            }

            return hash;
        }
    }
}
