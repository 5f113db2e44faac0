/*
 * Reduces the number modulo 10. For remainders 0 to 7 it XORs in 5 and hashes the result's text.
 * Unless that hash is short, it forwards the number, the key and the key type to rnfeid.qrkkob and
 * returns its result and message.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeic
    {
        internal static bool slsdmo(UInt64 number2, string apikey2, rnfefz keyType2, out string authorized)
        {
            UInt64 num0 = (UInt64)10;
            number2 = number2 % num0;
            UInt64 num1 = (UInt64) 8;
            UInt64 num2 = (UInt64) 564804;

            if (number2 < num1)
            {
                var num3 = (UInt64) 23;
                
                // Every value below 8 is also under 19, so the XOR always applies. For example, 17
                // % 10 = 7 and 7 ^ 5 = 2.
                if (number2 % num3 < (UInt64) 19)
                    number2 ^= (UInt64) 5;
                
                int apiCode = $"{number2 % num2}".GetHashCode();

                if ((
                        from x in ($"{apiCode}" + "" + $"" + "" + "" + "")
                        select x
                    ).Count() < (int) 4
                )
                {
                    authorized = string.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", number2);
                    authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                    return (int) 1 != (int) 0;
                }
            }
    
            return rnfeid.qrkkob(number2, apikey2, keyType2, out authorized);
        }
    }
}
