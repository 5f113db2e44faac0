/*
 * The link between cnthvs and cnthvu. It compares the reduced value against a threshold before
 * deciding whether the digit test applies.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvt
{
     internal static bool rkaush(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x233);
            
        if((decimal)value < cntiik.hvdwhi(548)) {
            if(value % (ulong)cntiik.hvdwhi(0x234) < (ulong)cntiik.hvdwhi(0x3F))
		    {
                // XOR with the table constant flips only the bits set in that constant and keeps
                // every other bit of value as it was.
                value = value ^ (ulong)cntiik.hvdwhi(0x235); 
		    }
            string digits = (value % (ulong)cntiik.hvdwhi(0x236)).ToString(cntiij.hvdwhf(55962));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56677)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvu.vrvomy(value, key, product);
    }
}
