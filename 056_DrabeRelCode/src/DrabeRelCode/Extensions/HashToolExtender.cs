/*
 * Computes a 32-bit FNV-1a hash over a string's UTF-16 characters.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class HashToolExtender
    {
        /// <summary>
        /// generate Hash Code by specific string
        /// </summary>
        /// <param name="hash_str"></param>
        /// <returns>uint</returns>
        internal static uint JS_Hash(string hash_str)
        {
            var hash = default(uint);

            // Null yields 0, while an empty string yields the offset basis.
            if (hash_str != null)
            {
                hash = 2166136261;

                for (var i = 0; i < hash_str.Length; i++)
                {
                    // XOR in each char, then multiply by the FNV prime, wrapping modulo 2^32.
                    hash = (hash_str[i] ^ hash) * 16777619;
                }
            }

            return hash;
        }
    }
}
