/*
 * The second-to-last numeric link: it reduces value and, unless it returns early, calls
 * cnthwj.pbplme.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwi
{    
     internal static bool csrweo(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x275);
            
        if((decimal)value < cntiik.hvdwhi(0x23)) {            
            // The inner limit uses the same table index that serves as a modulus in cnthwc. The
            // number is the same, but here it plays a different role.
            if(value % (ulong)cntiik.hvdwhi(0x276) < (ulong)cntiik.hvdwhi(604))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x277); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x278)).ToString(cntiij.hvdwhf(56242));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56246)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwj.pbplme(value, key, product);
    }
}
