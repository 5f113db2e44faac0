/*
 * Has the same shape as the previous link but uses its own table constants. A value that gets past
 * the early return goes on to cnthvp.aoiwjj.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvo
{    
     internal static bool pdvlbq(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x21F);
            
        if((decimal)value < cntiik.hvdwhi(0x27)) {
            // The XOR runs only for values whose remainder falls below the second constant, so
            // value can change before it is formatted and forwarded.
            if(value % (ulong)cntiik.hvdwhi(0x65) < (ulong)cntiik.hvdwhi(0x220))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x221); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x222)).ToString(cntiij.hvdwhf(55841));
            if(digits.ToArray().Concat(cntiij.hvdwhf(55844)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvp.aoiwjj(value, key, product);
    }
}
