/*
 * Reduces the number modulo 10 and hashes remainders 0 to 4, XORing 0 and 1 with 2 first. Unless
 * the hash is short, the number, the key and the key type continue to rnfeij.pgushs, which gives
 * the result and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeii
    {
        internal static bool pryyqd(UInt64 number8, string apikey8, rnfefz keyType8, out string authorized)
        {
            UInt64 num0 = (UInt64)10;
            number8 = number8 % num0;
            UInt64 num1 = (UInt64) 5;
            UInt64 num2 = (UInt64) 527445;

            if (number8 < num1)
            {
                var num3 = (UInt64) 19;
                
                // This is true only for 0 and 1. For example, 11 % 10 = 1 and 1 ^ 2 = 3, while a
                // remainder of 4 is hashed as it is.
                if (number8 % num3 < (UInt64) 2)
                    number8 ^= (UInt64) 2;
                
                int apiCode = $"{number8 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number8);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeij.pgushs(number8, apikey8, keyType8, out authorized);
        }
    }
}
