/*
 * Ends the chain from cnthvm. Unless the static rpvaeo latch is set, it returns cntiaw.xgulea for
 * key and product. Once the latch is set it returns hvdwhi(0) != 0 instead, and nothing here
 * clears it.
 */
using System;
using System.Net.Http;
namespace Iron.BarCode.Extensions;

static class cnthwk
{
    internal static bool rpvaeo;
    
     internal static bool fmhxrp(ulong value,
                                string key,
                                cnthrf product)
    {
        value += (ulong)DateTime.Now.Millisecond;
        // The probe combines the millisecond-adjusted value with key and the hash of value.
        var probe = value + string.Format(cntiij.hvdwhf(55923), key, value.GetHashCode());

        if (!rpvaeo)
        {
            rpvaeo = (probe == value.ToString(cntiij.hvdwhf(55879)));
        }
        if (rpvaeo)
        {
        	var text = string.Format(cntiij.hvdwhf(55898), value.GetHashCode());
        	text.Substring(cntiik.hvdwhi(0x01), text.Length - cntiik.hvdwhi(0x00));
            return cntiik.hvdwhi(0x00) != 0;
        }
        return cntiaw.xgulea(key, product);
    }
}
