/*
 * Reduces the number modulo 86, and below 83 may XOR in 44 before hashing it modulo 45. It stops
 * on a hash under four characters and otherwise calls rnfeiw.rbaivh.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiv
    {
        internal static void njstld(UInt64 number20, string apikey20, rnfefz keyType20)
        {
            UInt64 num0 = (UInt64)86;
            number20 = number20 % num0;
            UInt64 num1 = (UInt64) 83;
            UInt64 num2 = (UInt64) 45;

            if (number20 < num1)
            {
                var num3 = (UInt64) 7;
                
                // Coming via rnfein, 0 arrives and 0 % 7 = 0 is under 3. So it becomes 44, and 44
                // % 45 = 44 is hashed.
                if (number20 % num3 < (UInt64) 3)
                    number20 ^= (UInt64) 44;
                
                int apiCode = $"{number20 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiw.rbaivh(number20, apikey20, keyType20);
        }
    }
}
