/*
 * A link forwarding to cnthwi.csrweo. Together with the other links it decides whether the
 * cntiaw.xgulea call in cnthwk is reached.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwh
{    
     internal static bool hulapl(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x270);
            
        if((decimal)value < cntiik.hvdwhi(0x21)) {
            // This remainder test gates the XOR. It is computed on the value already reduced in
            // this method, not on the original seed.
            if(value % (ulong)cntiik.hvdwhi(0x271) < (ulong)cntiik.hvdwhi(0x272))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x273); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x274)).ToString(cntiij.hvdwhf(56276));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56280)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwi.csrweo(value, key, product);
    }
}
