/*
 * Public entry of the boolean chain: starts pssbsx.lbbnuw from a fixed table seed and turns any
 * exception into a LicensingException.
 */
namespace Iron.BarCode.Extensions
{
    using System;

    internal static class pssbsw
    {
        public static bool miqvpz(string licenseKey, pssbop product)
        {
            try
            {
                ulong seed = (ulong)psscfa.kwbmit(534);

                return pssbsx.lbbnuw(seed, licenseKey, product);
            }
            catch (Exception ex)
            {
                // Only the trimmed message is carried over, with an empty string when Message is
                // null.
                throw new IronSoftware.Exceptions.LicensingException(product, (ex.Message ?? string.Empty).Trim());
            }
        }
    }
}
