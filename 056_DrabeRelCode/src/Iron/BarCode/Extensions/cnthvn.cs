/*
 * A link in the chain that starts in cnthvm: it shrinks value by a table modulus and either
 * returns early or passes value on to cnthvo.pdvlbq.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvn
{    
     internal static bool xfqeom(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x21B);
            
        if((decimal)value < cntiik.hvdwhi(0x4C)) {
            if(value % (ulong)cntiik.hvdwhi(0x21C) < (ulong)cntiik.hvdwhi(0x56))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x21D); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x21E)).ToString(cntiij.hvdwhf(55877));
            // Counts the digit characters plus the suffix characters, so 2 digits and a
            // 3-character suffix give 5. A total under the limit ends the chain with hvdwhi(1) !=
            // 0.
            if(digits.ToArray().Concat(cntiij.hvdwhf(55881)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvo.pdvlbq(value, key, product);
    }
}
