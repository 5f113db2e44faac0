/*
 * Reduces the number modulo 7, XORs remainders 0 to 2 with 1 and hashes them. Unless the hash is
 * short, the number, the key and the key type proceed to rnfeil.amscnj, which yields the result
 * and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeik
    {
        internal static bool ucbslo(UInt64 number10, string apikey10, rnfefz keyType10, out string authorized)
        {
            UInt64 num0 = (UInt64)7;
            number10 = number10 % num0;
            UInt64 num1 = (UInt64) 3;
            UInt64 num2 = (UInt64) 764667;

            if (number10 < num1)
            {
                var num3 = (UInt64) 28;
                
                // This is always true for 0 to 2, so 0 and 1 swap and 2 becomes 3. For example, 9
                // % 7 = 2 is passed on as 3.
                if (number10 % num3 < (UInt64) 7)
                    number10 ^= (UInt64) 1;
                
                int apiCode = $"{number10 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number10);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeil.amscnj(number10, apikey10, keyType10, out authorized);
        }
    }
}
