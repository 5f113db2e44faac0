/*
 * Reduces the number modulo 9, XORs remainders 0 and 1 with 6 and hashes their text. Unless the
 * hash is short, the number, the key and the key type continue to rnfeif.fjmrgy, which supplies
 * the result and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeie
    {
        internal static bool ugiiue(UInt64 number4, string apikey4, rnfefz keyType4, out string authorized)
        {
            UInt64 num0 = (UInt64)9;
            number4 = number4 % num0;
            UInt64 num1 = (UInt64) 2;
            UInt64 num2 = (UInt64) 919159;

            if (number4 < num1)
            {
                var num3 = (UInt64) 17;
                
                // This is always true for 0 or 1. For example, 10 % 9 = 1 and 1 ^ 6 = 7, so 7 is
                // hashed and passed on.
                if (number4 % num3 < (UInt64) 2)
                    number4 ^= (UInt64) 6;
                
                int apiCode = $"{number4 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number4);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }

            return rnfeif.fjmrgy(number4, apikey4, keyType4, out authorized);
        }
    }
}
