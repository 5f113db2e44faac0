/*
 * Converts a PdfSharp page size to an XSize. The enum value is shifted into one of two blocks of
 * cases, and each case passes a pair of keys to wcrmye.sqfrgf to get its width and height. Values
 * that fall outside both blocks throw. ExtensionException is a plain exception type for this
 * namespace.
 */
using System;
using PdfSharp.Drawing;

namespace DrabeRelCode.Extensions
{
    internal static class PageSizeConverter
    {
        public static XSize ToXSize(PdfSharp.PageSize pageSize)
        {
            // The shift makes the first block of enum values start at case 0. A value below the
            // base gives a negative offset, matches no case here and goes on to the second switch.
            switch ((int)pageSize - wcrmye.sqfrgc(2))
            {
                // Keys are shared between neighbouring cases: case 0's width key 128 is also case
                // 1's height key.
                case 0: return Size(128, 129);
                case 1: return Size(130, 128);
                case 2: return Size(131, 130);
                case 3: return Size(132, 131);
                case 4: return Size(133, 132);
                case 5: return Size(134, 133);
                case 6: return Size(135, 136);
                case 7: return Size(137, 135);
                case 8: return Size(138, 137);
                case 9: return Size(139, 138);
                case 10: return Size(140, 139);
                case 11: return Size(141, 140);
                case 12: return Size(142, 143);
                case 13: return Size(144, 142);
                case 14: return Size(145, 144);
                case 15: return Size(146, 145);
                case 16: return Size(147, 146);
                case 17: return Size(148, 147);
            }

            // This block uses a different base, and offsets 18 and 19 have no case, so those enum
            // values reach the throw.
            switch ((int)pageSize - wcrmye.sqfrgc(44))
            {
                case 0: return Size(149, 150);
                case 1: return Size(149, 151);
                case 2: return Size(152, 150);
                case 3: return Size(149, 153);
                case 4: return Size(154, 155);
                case 5: return Size(154, 156);
                case 6: return Size(157, 155);
                case 7: return Size(155, 157);
                case 8: return Size(158, 159);
                case 9: return Size(160, 161);
                case 10: return Size(162, 163);
                case 11: return Size(164, 165);
                case 12: return Size(166, 167);
                case 13: return Size(160, 168);
                case 14: return Size(169, 170);
                case 15: return Size(171, 172);
                case 16: return Size(172, 173);
                case 17: return Size(174, 154);
                case 20: return Size(154, 151);
                // Offsets 17 and 21 use the same key pair, so they give equal sizes.
                case 21: return Size(174, 154);
                case 22: return Size(150, 156);
            }

            throw new ArgumentException("unsupported pagesize", nameof(pageSize));
        }

        /// <summary>
        /// The arguments are keys for wcrmye.sqfrgf, not dimensions; the first result becomes the
        /// width and the second the height.
        /// </summary>
        private static XSize Size(int widthKey, int heightKey)
        {
            return new XSize(wcrmye.sqfrgf(widthKey), wcrmye.sqfrgf(heightKey));
        }
    }
}
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds no extra state; each constructor forwards to the matching System.Exception
    /// constructor.
    /// </summary>
    internal class ExtensionException : System.Exception
    {
        public ExtensionException()
        {
        }

        public ExtensionException(string message)
            : base(message)
        {
        }

        public ExtensionException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
