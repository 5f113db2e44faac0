/*
 * Hashes a string to 32 bits: null gives 0, empty gives 5381, otherwise each char is XORed in,
 * then multiplied by 33.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ComputeHash
    {
        internal static uint GetHashDJB(string str)
        {
            uint result = default(uint);
            if (str == null)
            {
                return result;
            }

            result = 5381u;
            for (int i = 0; i < str.Length; i++)
            {
                // Worked: "A" (65) gives (5381 ^ 65) * 33 = 5444 * 33 = 179652.
                result = (str[i] ^ result) * 33u;
            }

            return result;
        }
    }
}
