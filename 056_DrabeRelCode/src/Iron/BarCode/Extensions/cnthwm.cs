/*
 * The message version of a chain link: it reduces value and may XOR it. For short hash text it
 * sets message and returns early; otherwise cnthwn.mfjiyw fills message.
 */
using System;
using System.Net.Http;
using System.Linq;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwm
{
    
     internal static bool uftsdx(ulong value,
                                string key,
                                cnthrf product, out string message)
    {
        value %= (ulong)cntiik.hvdwhi(0x27F);
            
        if(value < (ulong)cntiik.hvdwhi(0x280)) {          
            if(value % (ulong)cntiik.hvdwhi(0x1FF) < (ulong)cntiik.hvdwhi(0x38))
		    {
                value = value ^ (ulong)cntiik.hvdwhi(0x281); 
		    }
            // Unlike the first chain, the formatted text is replaced by its string hash. The
            // decimal form of that hash can carry a minus sign, which also counts toward the
            // total.
            var hash = (value % (ulong)cntiik.hvdwhi(0x282)).ToString(cntiij.hvdwhf(55865)).GetHashCode();
            
            if(hash.ToString().ToArray().Concat(cntiij.hvdwhf(55869)).Count<char>() < cntiik.hvdwhi(0x4))
            {
        	    // message formats value after any XOR, so it shows the number that reached this
        	    // exit.
        	    message = string.Format(cntiij.hvdwhf(55831), value);
        	    message.Substring(cntiik.hvdwhi(0x01), message.Length - cntiik.hvdwhi(0x00));
			    return cntiik.hvdwhi(0x01) != 0;
            }
        }                
        return cnthwn.mfjiyw(value, key, product, out message);
    }
}
