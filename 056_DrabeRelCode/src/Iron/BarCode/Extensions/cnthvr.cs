/*
 * Continues the chain toward cnthvs.tqenlb. Key and product pass through untouched; only value is
 * reshaped at each step.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvr
{
     internal static bool uwlcor(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x22C);
            
        if((decimal)value < cntiik.hvdwhi(0x50)) {
            if(value % (ulong)cntiik.hvdwhi(0x29) < (ulong)cntiik.hvdwhi(0x1D8))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x22D); 
		    }
            // digits is the reduced value taken modulo another constant and formatted with a table
            // format string. Its length decides the early return.
            string digits = (value % (ulong)cntiik.hvdwhi(0x22E)).ToString(cntiij.hvdwhf(56004));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56024)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvs.tqenlb(value, key, product);
    }
}
