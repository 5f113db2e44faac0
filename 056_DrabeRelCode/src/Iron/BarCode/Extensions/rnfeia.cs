/*
 * Reduces the number modulo 15, and for remainders 0 to 2 hashes the remainder's text. Unless that
 * hash is short, it passes the remainder, the key and the key type to rnfeib.vfauyj and returns
 * that call's result and message. For example, 17 becomes 2 and takes the hash branch, while 22
 * becomes 7 and goes straight on.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeia
    {
        internal static bool pcmxqr(UInt64 number0, string apikey0, rnfefz keyType0, out string authorized)
        {
            UInt64 num0 = (UInt64)15;
            number0 = number0 % num0;
            UInt64 num1 = (UInt64) 3;
            UInt64 num2 = (UInt64) 523842;

            if (number0 < num1)
            {
                var num3 = (UInt64) 27;
                
                if (number0 % num3 < (UInt64) 2)
                    number0 ^= (UInt64) 0;
                
                int apiCode = $"{number0 % num2}".GetHashCode();

                // This counts the characters in the hash's decimal text, which is under four only
                // for hashes from -99 to 999. String hashing varies by runtime, so the code itself
                // does not fix which way this test goes.
                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number0);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeib.vfauyj(number0, apikey0, keyType0, out authorized);
        }
    }
}
