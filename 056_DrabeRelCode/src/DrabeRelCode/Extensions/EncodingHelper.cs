/*
 * Derives an integer block count from a wcrimm through one static method.
 */
namespace DrabeRelCode.Extensions
{
    using System.Runtime.CompilerServices;

    internal sealed class EncodingHelper
    {
        private EncodingHelper()
        {
        }

        public static int GetBlockCount(wcrimm source)
        {
            // Integer division, so any fractional part of the quotient is dropped.
            return ((source.spdvic + wcrmye.sqfrgc(0x2f)) / wcrmye.sqfrgc(4));
        }
    }
}
