/*
 * Takes value from cnthvo, reduces it modulo its own constant and forwards it to cnthvq.ynbxyh,
 * unless the digit-count test returns first.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvp
{    
     internal static bool aoiwjj(ulong value,
                                string key,
                                cnthrf product)
    {
        // After this step value is smaller than the modulus, so the later comparisons in this
        // method work on a bounded number.
        value %= (ulong)cntiik.hvdwhi(0x223);
            
        if((decimal)value < cntiik.hvdwhi(548)) {
            if(value % (ulong)cntiik.hvdwhi(0x61) < (ulong)cntiik.hvdwhi(14))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x225); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x226)).ToString(cntiij.hvdwhf(55867));
            if(digits.ToArray().Concat(cntiij.hvdwhf(55810)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvq.ynbxyh(value, key, product);
    }
}
