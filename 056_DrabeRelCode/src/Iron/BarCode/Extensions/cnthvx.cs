/*
 * A chain link forwarding to cnthvy.vkahgs. Its constants differ from the other links, but its
 * steps are the same.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvx
{
    
     internal static bool dcaeqe(ulong value,
                                string key,
                                cnthrf product)
    {        
        value %= (ulong)cntiik.hvdwhi(581);
            
        if((decimal)value < cntiik.hvdwhi(53)) {
            if(value % (ulong)cntiik.hvdwhi(582) < (ulong)cntiik.hvdwhi(583))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(584); 
		    }
            // Only the length of this text is used afterwards. Its content does not reach the next
            // link; only value is forwarded.
            string digits = (value % (ulong)cntiik.hvdwhi(585)).ToString(cntiij.hvdwhf(56829));
            if(digits.ToArray().Concat(cntiij.hvdwhf(56773)).Count<char>() < cntiik.hvdwhi(0x4))
			    return cntiik.hvdwhi(0x01) != 0;
        }
            
        return cnthvy.vkahgs(value, key, product);
    }
}
