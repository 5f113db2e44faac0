/*
 * Reduces the number modulo 7645, and below 613 XORs it with 8 and hashes it modulo 68. A hash
 * whose text is under four characters ends the chain; otherwise rnfeip.fxpcdq continues it.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeio
    {
        internal static void mjlajq(UInt64 number13, string apikey13, rnfefz keyType13)
        {
            UInt64 num0 = (UInt64)7645;
            number13 = number13 % num0;
            UInt64 num1 = (UInt64) 613;
            UInt64 num2 = (UInt64) 68;

            if (number13 < num1)
            {
                var num3 = (UInt64) 57;
                
                // When called from rnfein, 15 % 57 = 15 is below 57, so 15 ^ 8 = 7 is hashed and
                // passed on.
                if (number13 % num3 < (UInt64) 57)
                    number13 ^= (UInt64) 8;
                
                int apiCode = $"{number13 % num2}".GetHashCode();

                if ((
                        from x in (apiCode +"" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    return;
                }
            }
            
            rnfeip.fxpcdq(number13, apikey13, keyType13);
        }
    }
}
