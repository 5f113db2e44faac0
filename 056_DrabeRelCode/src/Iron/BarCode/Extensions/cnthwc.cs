/*
 * Takes value from cnthwb, bounds it with a modulus, applies the optional XOR and the digit test,
 * then forwards it to cnthwd.ldvqhh.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwc
{    
     internal static bool cbkmig(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(603);
            
        if((decimal)value < cntiik.hvdwhi(0x7D)) {
            if(value % (ulong)cntiik.hvdwhi(604) < (ulong)cntiik.hvdwhi(0x3D))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(605); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(606)).ToString(cntiij.hvdwhf(56191));
            // ToArray yields the digit characters, and Concat appends the suffix characters before
            // Count totals them all.
            if(digits.ToArray().Concat(cntiij.hvdwhf(56131)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwd.ldvqhh(value, key, product);
    }
}
