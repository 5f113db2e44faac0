/*
 * Reduces the number modulo 96, and below 42 may XOR in 6 before hashing it modulo 10. It stops on
 * a hash under four characters and otherwise calls rnfejb.klqksb.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeja
    {
        internal static void uygiad(UInt64 number25, string apikey25, rnfefz keyType25)
        {
            UInt64 num0 = (UInt64)96;
            number25 = number25 % num0;
            UInt64 num1 = (UInt64) 42;
            UInt64 num2 = (UInt64) 10;

            if (number25 < num1)
            {
                var num3 = (UInt64) 67;
                
                // Coming via rnfein, 11 arrives and is under 37. So 11 ^ 6 = 13 is hashed as 13 %
                // 10 = 3 and then passed to rnfejb.
                if (number25 % num3 < (UInt64) 37)
                    number25 ^= (UInt64) 6;
                
                int apiCode = $"{number25 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfejb.klqksb(number25, apikey25, keyType25);
        }
    }
}
