/*
 * A middle link of the message chain: it bounds value, applies the optional XOR, and either sets
 * message and returns or delegates to cnthwo.vhxyqq.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwn
{
    
     internal static bool mfjiyw(ulong value,
                                string key,
                                cnthrf product, out string message)
    {
        value %= (ulong)cntiik.hvdwhi(0x283);
            
        // This chain compares as ulong directly, without the decimal cast the other chain uses.
        if(value < (ulong)cntiik.hvdwhi(0x284)) {
            if(value % (ulong)cntiik.hvdwhi(596) < (ulong)cntiik.hvdwhi(0xA))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x285); 
		    }
            var hash = (value % (ulong)cntiik.hvdwhi(0x20E)).ToString(cntiij.hvdwhf(56040)).GetHashCode();			
        	if(hash.ToString().ToArray().Concat(cntiij.hvdwhf(56063)).Count<char>() < cntiik.hvdwhi(0x4))
	        {
        		// Each exit assigns message before returning, because an out parameter must be
        		// assigned on every path. On the forward path, the call assigns it.
        		message = string.Format(cntiij.hvdwhf(56006), value);
        		message.Substring(cntiik.hvdwhi(0x01), message.Length - cntiik.hvdwhi(0x00));
				return cntiik.hvdwhi(0x01) != 0;
	        }
        }      
        return cnthwo.vhxyqq(value, key, product, out message);
    }
}
