/*
 * Starts the message chain at cnthwm.uftsdx from a table seed. Failures become a
 * LicensingException that joins any partial message with the exception text.
 */
using System;
using System.Net.Http;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthwl
{
    public static bool bhfqog(string key,
                               cnthrf product, out string message)
    {
        // Set before the try so that the catch can read message even when the chain throws before
        // assigning it.
        message = "";
        try
        {          
            ulong seed = (ulong)cntiik.hvdwhi(0x27E);
            
		    return cnthwm.uftsdx(seed, key, product, out message);
        }
        catch(Exception ex)
        {
    		throw new LicensingException(product, (message + cntiij.hvdwhf(55843) + ex.Message).Trim());
        }
    }
}
