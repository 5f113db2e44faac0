/*
 * Sealed holder of integer constants; the const values are fixed at compile time and copied into
 * the code that uses them.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrjah
    {
        public const int pduehq = 100000;
        public const int pduehr = 258;
        public const int pduehs = 23;
        public const int pdueht = 0;
        public const int pduehu = 1;
        public const int pduehv = 6;
        public const int pduehw = 50;
        public const int pduehx = 4;
        public const int pduehy = 18002;
        public const int pduehz = 20;
        /// <summary>
        /// Unlike the consts, these six entries come from wcrmye.sqfrgc calls made once, when the
        /// type initializes.
        /// </summary>
        public static readonly int[] pdueia = new int[]{wcrmye.sqfrgc(13),
        wcrmye.sqfrgc(4),
        wcrmye.sqfrgc(7),
        wcrmye.sqfrgc(32),
        wcrmye.sqfrgc(29),
        wcrmye.sqfrgc(5)};
    }
}
