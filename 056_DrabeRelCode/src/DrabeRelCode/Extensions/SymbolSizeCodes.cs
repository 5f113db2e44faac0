/*
 * Names symbol-size byte codes: GetName returns "Mini" for 2, "Small" for 9 and "Normal" for
 * everything else, which includes Normal (1).
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class SymbolSizeCodes
    {
        public const byte Normal = (byte)1u;

        public const byte Mini = (byte)2u;

        public static string GetName(byte code)
        {
            byte b = code;
            if (b != Mini)
            {
                if (b == 9)
                {
                    return "Small";
                }
            }
            else
            {
                return "Mini";
            }
            // Unmatched input such as 0 or 3 also falls back to "Normal".
            return "Normal";
        }

        public static string GetDescription(byte code)
        {
            return GetName(code) + " (0x" + code.ToString() + ")";
        }

        protected SymbolSizeCodes()
        {
        }
    }
}
