/*
 * A link forwarding to cnthwc.cbkmig. Value, key and product are passed in the same order that
 * every link uses.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwb
{     
     internal static bool pksgrr(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(599);
            
        // Values at or above this threshold go straight to the forward call, keeping the value the
        // modulus produced.
        if((decimal)value < cntiik.hvdwhi(0x18)) {            
            if(value % (ulong)cntiik.hvdwhi(0x21) < (ulong)cntiik.hvdwhi(600))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(601); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(602)).ToString(cntiij.hvdwhf(55513));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56165)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwc.cbkmig(value, key, product);
    }
}
