/*
 * Reduces the number modulo 61, and below 34 may XOR in 28 before hashing it modulo 12. It stops
 * on a hash under four characters and otherwise calls rnfeiv.njstld.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiu
    {
        internal static void rhtnwm(UInt64 number19, string apikey19, rnfefz keyType19)
        {
            UInt64 num0 = (UInt64)61;
            number19 = number19 % num0;
            UInt64 num1 = (UInt64) 34;
            UInt64 num2 = (UInt64) 12;

            if (number19 < num1)
            {
                var num3 = (UInt64) 46;
                
                // Coming via rnfein, 28 arrives and is under 34. So 28 ^ 28 = 0 is hashed and
                // forwarded.
                if (number19 % num3 < (UInt64) 34)
                    number19 ^= (UInt64) 28;
                
                int apiCode = $"{number19 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiv.njstld(number19, apikey19, keyType19);
        }
    }
}
