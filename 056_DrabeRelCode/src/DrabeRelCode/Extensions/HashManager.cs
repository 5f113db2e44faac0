/*
 * Computes a 32-bit string hash: it starts from a fixed value, then for each UTF-16 char it XORs
 * the char in and multiplies by a fixed constant. The unchecked arithmetic wraps modulo 2^32.
 */
namespace DrabeRelCode.Extensions
{
    sealed class HashManager
    {
        internal static uint Hash32(string x)
        {
            unchecked
            {
                var hash = default(uint);
                var count = default(int);
                // A null string hashes to 0, while an empty string returns the starting value.
                if (x != null)
                {
                    hash = 2166136261;
                    for (count = 0; (count) < (x.Length); count += 1)
                    {
                        hash = (hash ^ x[count]) * 16777619u;
                    }
                }
                return hash;
            }
        }
    }
}
