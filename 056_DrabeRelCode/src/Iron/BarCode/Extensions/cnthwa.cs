/*
 * Reduces value and passes it to cnthwb.pksgrr. The early-return path yields hvdwhi(1) != 0
 * instead of the outcome of the final check.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwa
{     
     internal static bool rwvdlr(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(594);
            
        if((decimal)value < cntiik.hvdwhi(0x23)) {
            // Inner test: the remainder of value by one constant is compared with another, and the
            // XOR runs only when it is below.
            if(value % (ulong)cntiik.hvdwhi(0x253) < (ulong)cntiik.hvdwhi(596))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(597); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(598)).ToString(cntiij.hvdwhf(55547));
            if(digits.ToArray().Concat(cntiij.hvdwhf(55490)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwb.pksgrr(value, key, product);
    }
}
