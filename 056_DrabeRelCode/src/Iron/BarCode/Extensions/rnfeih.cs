/*
 * Reduces the number modulo 11 and hashes remainders 0 to 5, XORing 0 to 2 with 4 first. Unless
 * the hash is short, the number, the key and the key type pass to rnfeii.pryyqd for the result and
 * message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeih
    {
        internal static bool rntaww(UInt64 number7, string apikey7, rnfefz keyType7, out string authorized)
        {
            UInt64 num0 = (UInt64)11;
            number7 = number7 % num0;
            UInt64 num1 = (UInt64) 6;
            UInt64 num2 = (UInt64) 971630;

            if (number7 < num1)
            {
                var num3 = (UInt64) 10;
                
                if (number7 % num3 < (UInt64) 3)
                    number7 ^= (UInt64) 4;
                
                // This hashes the number modulo 10. For example, 13 % 11 = 2, then 2 ^ 4 = 6, and
                // 6 % 10 = 6 is hashed.
                int apiCode = $"{number7 % num3}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number7);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeii.pryyqd(number7, apikey7, keyType7, out authorized);
        }
    }
}
