/*
 * Builds a 32-bit hash by starting from a seed and, for each char in order, XORing the char in and
 * multiplying by a constant. A null string gives 0, and an empty string gives the seed unchanged.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class StringHash
    {
        internal static uint Hash(string s)
        {
            uint hash = 0;

            if (s == null)
            {
                return hash;
            }

            hash = (uint)wcrmye.sqfrgc(83);

            var i = 0;

            while (i < s.Length)
            {
                char k2 = s[i];

                hash = (k2 ^ hash) * (uint)wcrmye.sqfrgc(84);

                i++;
            }

            return hash;
        }
    }
}
