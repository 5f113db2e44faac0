/*
 * Reduces the number modulo 26, and below 21 may XOR in 25 before hashing it modulo 4. It stops on
 * a hash under four characters and otherwise calls rnfeiy.emkeuu.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeix
    {
        internal static void ocxssr(UInt64 number22, string apikey22, rnfefz keyType22)
        {
            UInt64 num0 = (UInt64)26;
            number22 = number22 % num0;
            UInt64 num1 = (UInt64) 21;
            UInt64 num2 = (UInt64) 4;

            if (number22 < num1)
            {
                var num3 = (UInt64) 62;
                
                // Coming via rnfein, 44 % 26 = 18, which is not under 3. So 18 stays, and 18 % 4 =
                // 2 is hashed.
                if (number22 % num3 < (UInt64) 3)
                    number22 ^= (UInt64) 25;
                
                int apiCode = $"{number22 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeiy.emkeuu(number22, apikey22, keyType22);
        }
    }
}
