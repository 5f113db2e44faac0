/*
 * Reduces the number modulo 13 and hashes remainders 0 to 8, XORing 0 to 6 with 29 first. Unless
 * the hash is short, the number, the key and the key type go on to rnfeik.ucbslo for the result
 * and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeij
    {
        internal static bool pgushs(UInt64 number9, string apikey9, rnfefz keyType9, out string authorized)
        {
            UInt64 num0 = (UInt64)13;
            number9 = number9 % num0;
            UInt64 num1 = (UInt64) 9;
            UInt64 num2 = (UInt64) 576290;

            if (number9 < num1)
            {
                var num3 = (UInt64) 52;
                
                // For example, 3 ^ 29 = 30 and 6 ^ 29 = 27, so those are hashed modulo 52 as 30
                // and 27. Remainders 7 and 8 stay as they are.
                if (number9 % num3 < (UInt64) 7)
                    number9 ^= (UInt64) 29;
                
                int apiCode = $"{number9 % num3}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number9);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeik.ucbslo(number9, apikey9, keyType9, out authorized);
        }
    }
}
