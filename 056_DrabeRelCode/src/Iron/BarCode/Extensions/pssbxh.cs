/*
 * Entry point of the boolean seed chain. It starts from a fixed seed, returns pssbxi.xwgxrp's
 * result, and turns any exception into a LicensingException for the product.
 */
using System;
using System.Management;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxh
    {
        public static bool madfnb(string licenseKey, pssbop product)
        {
            try
            {
                ulong seed = (ulong) psscfa.kwbmit(998);
                return pssbxi.xwgxrp(seed, licenseKey, product);
            }
            catch (Exception e)
            {
                // A null message becomes an empty string before trimming. A DivideByZeroException
                // from any stage ends up here too.
                throw new LicensingException(product, (e.Message ?? "").Trim());
            }  
        }
    }
}
