/*
 * Reduces the number modulo 8 and hashes remainders 0 to 6, XORing 0, 1 and 2 with 7 first. Unless
 * the hash is short, the number, the key and the key type move on to rnfeig.ocqpwp for the result
 * and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeif
    {
        internal static bool fjmrgy(UInt64 number5, string apikey5, rnfefz keyType5, out string authorized)
        {
            UInt64 num0 = (UInt64)8;
            number5 = number5 % num0;
            UInt64 num1 = (UInt64) 7;
            UInt64 num2 = (UInt64) 639781;

            if (number5 < num1)
            {
                var num3 = (UInt64) 9;
                
                if (number5 % num3 < (UInt64) 3)
                    number5 ^= (UInt64) 7;
                
                // This hashes the number modulo 9 (num3). For example, a remainder of 2 becomes 5,
                // and 5 % 9 = 5 is hashed.
                int apiCode = $"{number5 % num3}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number5);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }

            return rnfeig.ocqpwp(number5, apikey5, keyType5, out authorized);
        }
    }
}
