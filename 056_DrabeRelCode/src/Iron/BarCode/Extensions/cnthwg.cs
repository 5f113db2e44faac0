/*
 * Bounds value, applies the optional XOR, and either returns early or calls cnthwh.hulapl with the
 * updated value.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwg
{    
     internal static bool pkbqth(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x26C);
            
        if((decimal)value < cntiik.hvdwhi(0x12)) {
            if(value % (ulong)cntiik.hvdwhi(0x26D) < (ulong)cntiik.hvdwhi(0x46))
		    {
                // XOR is its own inverse, so applying the same constant twice would restore value.
                // Here it is applied at most once.
                value = value ^ (ulong)cntiik.hvdwhi(0x26E); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x26F)).ToString(cntiij.hvdwhf(56310));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56314)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwh.hulapl(value, key, product);
    }
}
