/*
 * Builds a shared lookup table once, in the static constructor, by turning each index into a value
 * through repeated shift-and-conditional-XOR rounds; all bounds and constants come from
 * wcrmye.sqfrgc.
 */
using DrabeRelCode;

namespace DrabeRelCode.Extensions
{
    internal sealed class ChecksumTable
    {
        public static readonly uint[] Table;

        private uint seed = 0xFFFFFFFF; //2^32-1;

        static ChecksumTable()
        {
            Table = new uint[wcrmye.sqfrgc(17)];
            for (uint index = (uint)wcrmye.sqfrgc(3); index < (uint)wcrmye.sqfrgc(17); index += (uint)wcrmye.sqfrgc(2))
            {
                uint value = index;
                for (int bit = wcrmye.sqfrgc(3); bit < wcrmye.sqfrgc(4); bit += wcrmye.sqfrgc(2))
                {
                    int flag;
                    if ((value & (uint)wcrmye.sqfrgc(2)) != 0)
                        flag = wcrmye.sqfrgc(3);
                    else
                        flag = wcrmye.sqfrgc(2);

                    // Shift binds tighter than XOR in C#, so this shifts first and then XORs the
                    // result with the constant.
                    if (flag == 0)
                        value = value >> wcrmye.sqfrgc(2) ^ (uint)wcrmye.sqfrgc(225);
                    else
                        value = value >> wcrmye.sqfrgc(2);
                }
                Table[index] = value;
            }
        }
    }
}
