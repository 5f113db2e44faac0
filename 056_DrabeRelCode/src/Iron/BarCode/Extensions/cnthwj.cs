/*
 * The last numeric link: it reduces value the same way as the others and hands it to
 * cnthwk.fmhxrp, which ends the chain.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwj
{    
     internal static bool pbplme(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x279);
            
        if((decimal)value < cntiik.hvdwhi(0xB)) {            
            if(value % (ulong)cntiik.hvdwhi(0x27A) < (ulong)cntiik.hvdwhi(0x27B))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x27C); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x27D)).ToString(cntiij.hvdwhf(56209));
            // An early return here skips cnthwk, and the caller of cnthvm receives hvdwhi(1) != 0.
            if(digits.ToArray().Concat(cntiij.hvdwhf(56213)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwk.fmhxrp(value, key, product);
    }
}
