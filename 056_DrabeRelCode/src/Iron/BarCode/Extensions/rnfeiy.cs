/*
 * Reduces the number modulo 112, and below 89 may XOR in 19 before hashing it modulo 4. It stops
 * on a hash under four characters and otherwise calls rnfeiz.jxiiem.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiy
    {
        internal static void emkeuu(UInt64 number23, string apikey23, rnfefz keyType23)
        {
            UInt64 num0 = (UInt64)112;
            number23 = number23 % num0;
            UInt64 num1 = (UInt64) 89;
            UInt64 num2 = (UInt64) 4;

            if (number23 < num1)
            {
                var num3 = (UInt64) 79;
                
                // Coming via rnfein, 18 arrives and is under 45. So 18 ^ 19 = 1, and 1 % 4 = 1 is
                // hashed.
                if (number23 % num3 < (UInt64) 45)
                    number23 ^= (UInt64) 19;
                
                int apiCode = $"{number23 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiz.jxiiem(number23, apikey23, keyType23);
        }
    }
}
