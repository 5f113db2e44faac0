/*
 * Reduces the number modulo 14 and hashes remainders 0 to 9, XORing 0 and 1 with 7 first. Unless
 * the hash is short, the number, the key and the key type go to rnfeih.rntaww, and its result and
 * message are returned.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeig
    {
        internal static bool ocqpwp(UInt64 number6, string apikey6, rnfefz keyType6, out string authorized)
        {
            UInt64 num0 = (UInt64)14;
            number6 = number6 % num0;
            UInt64 num1 = (UInt64) 10;
            UInt64 num2 = (UInt64) 447520;

            if (number6 < num1)
            {
                var num3 = (UInt64) 21;
                
                // Only 0 and 1 qualify. For example, 15 % 14 = 1 and 1 ^ 7 = 6, which is hashed
                // and forwarded.
                if (number6 % num3 < (UInt64) 2)
                    number6 ^= (UInt64) 7;
                
                int apiCode = $"{number6 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number6);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeih.rntaww(number6, apikey6, keyType6, out authorized);
        }
    }
}
