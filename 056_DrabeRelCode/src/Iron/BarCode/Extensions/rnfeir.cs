/*
 * Reduces the number modulo 300, and below 160 may XOR in 16 before hashing it modulo 33. It stops
 * on a hash under four characters and otherwise calls rnfeis.bppsey.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeir
    {
        internal static void bjaytk(UInt64 number16, string apikey16, rnfefz keyType16)
        {
            UInt64 num0 = (UInt64)300;
            number16 = number16 % num0;
            UInt64 num1 = (UInt64) 160;
            UInt64 num2 = (UInt64) 33;

            if (number16 < num1)
            {
                var num3 = (UInt64) 152;
                
                // Coming via rnfein, 71 arrives and is not under 43. So it stays 71, and 71 % 33 =
                // 5 is hashed.
                if (number16 % num3 < (UInt64) 43)
                    number16 ^= (UInt64) 16;
                
                int apiCode = $"{number16 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeis.bppsey(number16, apikey16, keyType16);
        }
    }
}
