/*
 * Another link of the chain, ending in cnthvw.edccbw. A value at or above the threshold skips the
 * XOR and the digit test entirely.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvv
{    
     internal static bool qojvvj(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(572);
            
        if((decimal)value < cntiik.hvdwhi(0x28)) {
            if(value % (ulong)cntiik.hvdwhi(573) < (ulong)cntiik.hvdwhi(574))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(575); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(576)).ToString(cntiij.hvdwhf(56615));
            // The comparison sets a character count against a table number. With a 1-digit text
            // and a 1-character suffix the count is 2.
            if(digits.ToArray().Concat(cntiij.hvdwhf(56634)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvw.edccbw(value, key, product);
    }
}
