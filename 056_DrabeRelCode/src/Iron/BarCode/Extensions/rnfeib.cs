/*
 * Reduces the number modulo 6. For remainders 0 and 1 it XORs in 3 and hashes the result's text.
 * Unless that hash is short, it passes the changed number, the key and the key type to
 * rnfeic.slsdmo and returns its result and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeib
    {
        internal static bool vfauyj(UInt64 number1, string apikey1, rnfefz keyType1, out string authorized)
        {
            UInt64 num0 = (UInt64)6;
            number1 = number1 % num0;
            UInt64 num1 = (UInt64) 2;
            UInt64 num2 = (UInt64) 548577;

            if (number1 < num1)
            {
                var num3 = (UInt64) 17;
                
                // This is always true here, since the value is 0 or 1. For example, 13 % 6 = 1 and
                // 1 ^ 3 = 2.
                if (number1 % num3 < (UInt64) 3)
                    number1 ^= (UInt64) 3;
                
                int apiCode = $"{number1 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number1);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeic.slsdmo(number1, apikey1, keyType1, out authorized);
        }
    }
}
