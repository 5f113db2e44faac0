/*
 * Reduces the number modulo 77, and below 14 may XOR in 19 before hashing it modulo 19. It stops
 * on a hash under four characters and otherwise calls rnfeix.ocxssr.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeiw
    {
        internal static void rbaivh(UInt64 number21, string apikey21, rnfefz keyType21)
        {
            UInt64 num0 = (UInt64)77;
            number21 = number21 % num0;
            UInt64 num1 = (UInt64) 14;
            UInt64 num2 = (UInt64) 19;

            // Coming via rnfein, 44 arrives and is not below 14. So the hash is skipped and 44
            // goes straight to rnfeix.
            if (number21 < num1)
            {
                var num3 = (UInt64) 96;
                
                if (number21 % num3 < (UInt64) 59)
                    number21 ^= (UInt64) 19;
                
                int apiCode = $"{number21 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeix.ocxssr(number21, apikey21, keyType21);
        }
    }
}
