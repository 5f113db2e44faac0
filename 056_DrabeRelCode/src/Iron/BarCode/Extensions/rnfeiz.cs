/*
 * Reduces the number modulo 52, and below 38 may XOR in 10 before hashing it modulo 4. It stops on
 * a hash under four characters and otherwise calls rnfeja.uygiad.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiz
    {
        internal static void jxiiem(UInt64 number24, string apikey24, rnfefz keyType24)
        {
            UInt64 num0 = (UInt64)52;
            number24 = number24 % num0;
            UInt64 num1 = (UInt64) 38;
            UInt64 num2 = (UInt64) 4;

            if (number24 < num1)
            {
                var num3 = (UInt64) 19;
                
                // Coming via rnfein, 1 arrives and 1 % 19 = 1 is under 2. So 1 ^ 10 = 11, and 11 %
                // 4 = 3 is hashed.
                if (number24 % num3 < (UInt64) 2)
                    number24 ^= (UInt64) 10;
                
                int apiCode = $"{number24 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeja.uygiad(number24, apikey24, keyType24);
        }
    }
}
