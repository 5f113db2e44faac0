/*
 * Reduces the number modulo 7 and hashes remainders 0 to 3. Unless the hash is short, the number,
 * the key and the key type go to rnfeim.gpxijk, which decides the result and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeil
    {
        internal static bool amscnj(UInt64 number11, string apikey11, rnfefz keyType11, out string authorized)
        {
            UInt64 num0 = (UInt64)7;
            number11 = number11 % num0;
            UInt64 num1 = (UInt64) 4;
            UInt64 num2 = (UInt64) 524024;

            if (number11 < num1)
            {
                var num3 = (UInt64) 14;
                
                // XOR with 0 leaves the value unchanged. For example, 10 % 7 = 3 is hashed as 3 %
                // 14 = 3 and forwarded as 3.
                if (number11 % num3 < (UInt64) 5)
                    number11 ^= (UInt64) 0;
                
                int apiCode = $"{number11 % num3}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number11);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeim.gpxijk(number11, apikey11, keyType11, out authorized);
        }
    }
}
