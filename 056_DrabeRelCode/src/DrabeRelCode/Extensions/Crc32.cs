/*
 * Fills a shared lookup table once, in the static constructor, computing each entry from its own
 * index through repeated shift rounds with a conditional XOR.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class Crc32
    {

        public static readonly uint[] Table;
        static Crc32()
        {
            Table = new uint[upnrho.qvqupb(17)];
            for (uint i = (uint)upnrho.qvqupb(3); i < (uint)upnrho.qvqupb(17); i += (uint)upnrho.qvqupb(2))
            {
                uint num = i;
                for (int j = upnrho.qvqupb(3); j < upnrho.qvqupb(4); j += upnrho.qvqupb(2))
                {
                    // Each round shifts right, and XORs in a constant only when the tested bits
                    // were set.
                    num = ((num & upnrho.qvqupb(2)) != 0) ? ((num >> upnrho.qvqupb(2)) ^ (uint)upnrho.qvqupb(231)) : (num >> upnrho.qvqupb(2));
                }
                Table[(int)i] = num;
            }
        }

        /// <summary>
        /// The running value starts with every bit set.
        /// </summary>
        private uint crcValue = uint.MaxValue;
    }
}
