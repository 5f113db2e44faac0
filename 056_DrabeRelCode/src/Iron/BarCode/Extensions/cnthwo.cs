/*
 * A message-chain link forwarding to cnthwp.uhxoyx. Its early exit returns hvdwhi(1) != 0, with
 * message built from the current value.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwo
{
    
     internal static bool vhxyqq(ulong value,
                                string key,
                                cnthrf product, out string message)
    {
        // Reducing first keeps value below the modulus, so the threshold comparison below works on
        // a bounded number.
        value %= (ulong)cntiik.hvdwhi(0x08);
            
        if(value < (ulong)cntiik.hvdwhi(0x286)) {            
            if(value % (ulong)cntiik.hvdwhi(0x55) < (ulong)cntiik.hvdwhi(0x38))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x287); 
		    }
            var hash = (value % (ulong)cntiik.hvdwhi(0x288)).ToString(cntiij.hvdwhf(56022)).GetHashCode();
			
        	if(hash.ToString().ToArray().Concat(cntiij.hvdwhf(55978)).Count<char>() < cntiik.hvdwhi(0x4))
		    {
		    	// If the forward call throws instead, cnthwl catches the exception and puts
		    	// message into the LicensingException text.
		    	message = string.Format(cntiij.hvdwhf(55988), value);
		    	message.Substring(cntiik.hvdwhi(0x01), message.Length - cntiik.hvdwhi(0x00));
			    return cntiik.hvdwhi(0x01) != 0;
		    }
        }                
        return cnthwp.uhxoyx(value, key, product, out message);
    }
}
