/*
 * Reduces value, may XOR it, and calls cnthvz.ggtmih unless the short-text test returns early with
 * hvdwhi(1) != 0.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvy
{    
     internal static bool vkahgs(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(586);
            
        if((decimal)value < cntiik.hvdwhi(0x44)) {
            if(value % (ulong)cntiik.hvdwhi(587) < (ulong)cntiik.hvdwhi(0x50))
		    {
                // The XOR result replaces value, and that replaced value is what gets forwarded if
                // the early return does not happen.
                value = value ^ (ulong)cntiik.hvdwhi(588); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(589)).ToString(cntiij.hvdwhf(56742));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56746)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvz.ggtmih(value, key, product);
    }
}
