/*
 * The link between cnthwe and cnthwg.pkbqth. It shares its threshold with the previous link but
 * uses its own moduli and XOR constant.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwf
{    
     internal static bool abbyoz(ulong value,
                                string key,
                                cnthrf product)
    {
        value %= (ulong)cntiik.hvdwhi(0x268);
            
        if((decimal)value < cntiik.hvdwhi(0x42)) {
            if(value % (ulong)cntiik.hvdwhi(0x269) < (ulong)cntiik.hvdwhi(0x201))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x26A); 
		    }
            // The format string and the suffix both come from the string table, so changing either
            // entry changes the character count and whether this link returns early.
            string digits = (value % (ulong)cntiik.hvdwhi(0x26B)).ToString(cntiij.hvdwhf(56088));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56092)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthwg.pkbqth(value, key, product);
    }
}
