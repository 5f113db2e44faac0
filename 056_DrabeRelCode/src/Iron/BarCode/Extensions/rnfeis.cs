/*
 * Reduces the number modulo 50, and below 31 may XOR in 20 before hashing it modulo 67. It stops
 * on a hash under four characters and otherwise calls rnfeit.hlcmdc.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeis
    {
        internal static void bppsey(UInt64 number17, string apikey17, rnfefz keyType17)
        {
            UInt64 num0 = (UInt64)50;
            number17 = number17 % num0;
            UInt64 num1 = (UInt64) 31;
            UInt64 num2 = (UInt64) 67;

            if (number17 < num1)
            {
                var num3 = (UInt64) 79;
                
                // Coming via rnfein, 71 % 50 = 21, which is under 59. So 21 ^ 20 = 1 is hashed and
                // passed on.
                if (number17 % num3 < (UInt64) 59)
                    number17 ^= (UInt64) 20;
                
                int apiCode = $"{number17 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeit.hlcmdc(number17, apikey17, keyType17);
        }
    }
}
