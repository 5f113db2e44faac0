/*
 * Reduces the number modulo 900, and below 600 XORs in 64 and hashes it modulo 67. It returns
 * early on a hash under four characters and otherwise calls rnfeiq.xapxrx.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeip
    {
        internal static void fxpcdq(UInt64 number14, string apikey14, rnfefz keyType14)
        {
            UInt64 num0 = (UInt64)900;
            number14 = number14 % num0;
            UInt64 num1 = (UInt64) 600;
            UInt64 num2 = (UInt64) 67;

            if (number14 < num1)
            {
                var num3 = (UInt64) 3;
                
                // Any remainder modulo 3 is under 67, so the XOR always runs. Coming via rnfein, 7
                // becomes 71, and 71 % 67 = 4 is hashed.
                if (number14 % num3 < (UInt64) 67)
                    number14 ^= (UInt64) 64;
                
                int apiCode = $"{number14 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiq.xapxrx(number14, apikey14, keyType14);
        }
    }
}
