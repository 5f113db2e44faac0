/*
 * Part of the same chain: the value coming in from cnthvr is reduced, tested and forwarded to
 * cnthvt.rkaush.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvs
{    
     internal static bool tqenlb(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(0x22F);
            
        if((decimal)value < cntiik.hvdwhi(0x63)) {
            if(value % (ulong)cntiik.hvdwhi(0xF) < (ulong)cntiik.hvdwhi(0x230))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x231); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x232)).ToString(cntiij.hvdwhf(55986));
            // When the early return fires, the remaining links are not reached for this call, and
            // neither is the final cntiaw.xgulea call in cnthwk.
            if(digits.ToArray().Concat(cntiij.hvdwhf(55943)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvt.rkaush(value, key, product);
    }
}
