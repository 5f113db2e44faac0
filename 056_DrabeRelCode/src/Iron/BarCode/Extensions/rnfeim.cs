/*
 * Sets a static flag from the key, then either takes the failing branch or passes only the key and
 * the key type to rnfepq.yjcjbf for the result and message.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class rnfeim
    {
        internal static bool gpxijk(UInt64 number12, string apikey12, rnfefz keyType12, out string authorized)
        {
            var now = DateTime.Now;

            number12 += Convert.ToUInt64(now.Millisecond);

            string hash1 = $"{number12}" + String.Format("{0}{1}{2}", "", "", apikey12);

            // Both sides of the comparison begin with the same number text, so the flag turns true
            // only for a null or empty key. Once true, it is never reset for the rest of the
            // process.
            if (!uqoyqh)
                uqoyqh = hash1 == $"{number12}";
            
            if (uqoyqh)
            {
                authorized = String.Format("Unauthorized Product，Please contact Iron Software. -error:{0}", keyType12);
                authorized =authorized.Substring((int) 1,authorized.Length-(int) 0);
                return (int) 0 != (int) 0;
            }
            
            return rnfepq.yjcjbf(apikey12, keyType12, out authorized);
        }

        internal static bool uqoyqh;
    }
}
