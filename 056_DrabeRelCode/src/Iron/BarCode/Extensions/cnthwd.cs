/*
 * A link forwarding to cnthwe.ceoudc. Only the numeric value changes between links; key and
 * product reach the final check exactly as cnthvm received them.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwd
{    
     internal static bool ldvqhh(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(607);
            
        if((decimal)value < cntiik.hvdwhi(0x2E)) {
            if(value % (ulong)cntiik.hvdwhi(0x260) < (ulong)cntiik.hvdwhi(0x261))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x262); 
		    }
            // digits takes value modulo a further constant first, so its length is limited by the
            // size of that constant.
            string digits = (value % (ulong)cntiik.hvdwhi(0x263)).ToString(cntiij.hvdwhf(56156));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56096)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwe.ceoudc(value, key, product);
    }
}
