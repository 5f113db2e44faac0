/*
 * Hashes a string to a 32-bit unsigned value by XOR-ing characters into a running value and
 * multiplying after each step; a null string gives zero.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class StringHasher
    {
        internal static uint ComputeHash(string text)
        {
            uint hash = 0;
            // A null string returns 0 before the seed is applied.
            if (text == null)
            {
                return hash;
            }

            hash = (uint)wcrmye.sqfrgc(83);
            // The start index and step both come from wcrmye.sqfrgc, so a string no longer than
            // the start index returns the seed unchanged.
            for (int index = wcrmye.sqfrgc(3); index < text.Length; index += wcrmye.sqfrgc(2))
            {
                hash = (text[index] ^ hash) * (uint)wcrmye.sqfrgc(84);
            }

            return hash;
        }
    }
}
