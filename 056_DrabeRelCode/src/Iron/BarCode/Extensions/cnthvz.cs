/*
 * The link leading to cnthwa.rwvdlr. A zero modulus from the table would throw
 * DivideByZeroException; when this runs under cnthvm, its catch turns that into a
 * LicensingException.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvz
{    
     internal static bool ggtmih(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(590);
            
        if((decimal)value < cntiik.hvdwhi(0x69)) {
            if(value % (ulong)cntiik.hvdwhi(591) < (ulong)cntiik.hvdwhi(0x5F))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(592); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(593)).ToString(cntiij.hvdwhf(55322));
            // Both parts are counted as characters, so the suffix length alone moves the total
            // toward or past the limit.
            if(digits.ToArray().Concat(cntiij.hvdwhf(55524)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwa.rwvdlr(value, key, product);
    }
}
