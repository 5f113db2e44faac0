/*
 * Receives value from cnthvv and, if no early return is taken, passes it to cnthvx.dcaeqe together
 * with key and product.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvw
{    
     internal static bool edccbw(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(577);
            
        // Casting to decimal lets the unsigned 64-bit value compare with the table number without
        // losing any of its range.
        if((decimal)value < cntiik.hvdwhi(99)) {
            if(value % (ulong)cntiik.hvdwhi(578) < (ulong)cntiik.hvdwhi(55))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(579); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(580)).ToString(cntiij.hvdwhf(56597));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56806)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvx.dcaeqe(value, key, product);
    }
}
