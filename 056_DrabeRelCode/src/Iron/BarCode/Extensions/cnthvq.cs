/*
 * A link that reduces value and may flip its bits with XOR, then either returns a boolean or calls
 * cnthvr.uwlcor with the result.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvq
{
     internal static bool ynbxyh(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x227);
            
        // Only values under this threshold can take the early-exit path. Larger ones go straight
        // to the next link with just the modulus applied.
        if((decimal)value < cntiik.hvdwhi(0x228)) {
            if(value % (ulong)cntiik.hvdwhi(0x197) < (ulong)cntiik.hvdwhi(0x229))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x22A); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x22B)).ToString(cntiij.hvdwhf(56038));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56042)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvr.uwlcor(value, key, product);
    }
}
