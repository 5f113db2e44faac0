/*
 * Reduces value and forwards it to cnthvv.qojvvj. The only exits are the early boolean inside the
 * threshold branch and the forwarded call.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvu
{    
     internal static bool vrvomy(ulong value,
                                string key,
                                cnthrf product)
    {
        // The incoming value is whatever the previous link left, after its modulus and possibly
        // its XOR. This modulus bounds it again.
        value %= (ulong)cntiik.hvdwhi(0x237);
            
        if((decimal)value < cntiik.hvdwhi(568)) {
            if(value % (ulong)cntiik.hvdwhi(0x7B) < (ulong)cntiik.hvdwhi(569))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(570); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(571)).ToString(cntiij.hvdwhf(56649));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56653)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvv.qojvvj(value, key, product);
    }
}
