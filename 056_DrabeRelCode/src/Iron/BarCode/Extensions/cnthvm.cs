/*
 * Starts the chain at cnthvn.xfqeom from a table seed. Any exception becomes a LicensingException
 * for product carrying the trimmed message, with a null message read as empty.
 */
using System;
using System.Net.Http;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions;

static class cnthvm
{
    public static bool igvxeo(string key,
                                cnthrf product)
    {
        try
        {          
            ulong seed = (ulong)cntiik.hvdwhi(0x21A);
            
		    return cnthvn.xfqeom(seed, key, product);
        }
        catch(Exception ex)
        {
    		throw new LicensingException(product, (ex.Message ?? "").Trim());
        }
    }
}
