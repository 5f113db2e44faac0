/*
 * Reduces the number modulo 11, and below 8 may XOR in 29 before hashing it modulo 4. It stops on
 * a hash under four characters and otherwise calls rnfeiu.rhtnwm.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeit
    {
        internal static void hlcmdc(UInt64 number18, string apikey18, rnfefz keyType18)
        {
            UInt64 num0 = (UInt64)11;
            number18 = number18 % num0;
            UInt64 num1 = (UInt64) 8;

            if (number18 < num1)
            {
                var num2 = (UInt64) 4;

                // Coming via rnfein, 1 arrives and 1 % 4 = 1 is under 2. So 1 ^ 29 = 28, and 28 %
                // 4 = 0 is hashed.
                if (number18 % num2 < (UInt64) 2)
                    number18 ^= (UInt64) 29;
                
                int apiCode = $"{number18 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiu.rhtnwm(number18, apikey18, keyType18);
        }
    }
}
