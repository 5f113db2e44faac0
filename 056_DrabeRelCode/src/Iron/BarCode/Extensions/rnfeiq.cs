/*
 * Reduces the number modulo 88, and below 81 may XOR in 1 before hashing it modulo 52. It stops on
 * a hash under four characters and otherwise calls rnfeir.bjaytk.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiq
    {
        internal static void xapxrx(UInt64 number15, string apikey15, rnfefz keyType15)
        {
            UInt64 num0 = (UInt64)88;
            number15 = number15 % num0;
            UInt64 num1 = (UInt64) 81;
            UInt64 num2 = (UInt64) 52;

            if (number15 < num1)
            {
                var num3 = (UInt64) 84;
                
                // Coming via rnfein, 71 arrives and 71 % 84 = 71 is not under 52. So 71 stays, and
                // 71 % 52 = 19 is hashed.
                if (number15 % num3 < (UInt64) 52)
                    number15 ^= (UInt64) 1;
                
                int apiCode = $"{number15 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeir.bjaytk(number15, apikey15, keyType15);
        }
    }
}
