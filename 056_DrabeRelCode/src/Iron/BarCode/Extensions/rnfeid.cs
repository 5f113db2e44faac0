/*
 * Reduces the number modulo 12 and hashes remainders 0 to 9, XORing 0 and 1 with 6 first. Unless
 * the hash is short, the number, the key and the key type go on to rnfeie.ugiiue, and its result
 * and message are returned.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeid
    {
        internal static bool qrkkob(UInt64 number3, string apikey3, rnfefz keyType3, out string authorized)
        {
            UInt64 num0 = (UInt64)12;
            number3 = number3 % num0;
            UInt64 num1 = (UInt64) 10;
            UInt64 num2 = (UInt64) 630231;

            if (number3 < num1)
            {
                var num3 = (UInt64) 30;
                
                // Only 0 and 1 pass this test, so 0 becomes 6 and 1 becomes 7. A remainder of 5 is
                // hashed unchanged.
                if (number3 % num3 < (UInt64) 2)
                    number3 ^= (UInt64) 6;
                
                int apiCode = $"{number3 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number3);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeie.ugiiue(number3, apikey3, keyType3, out authorized);
        }
    }
}
