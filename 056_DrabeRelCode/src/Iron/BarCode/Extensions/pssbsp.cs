/*
 * Takes the seed from pssbso, reduces it modulo a table value, and calls pssbsq.wqoeoe unless the
 * threshold branch returns after measuring the hashed text.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsp
    {
        internal static void uyiopg(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(505);

            if (seed < (ulong)psscfa.kwbmit(506))
            {
                if (seed % (ulong)psscfa.kwbmit(507) < (ulong)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(508);
                }

                // Both the format string and the suffix below come from psscez.kwbmiq, looked up
                // by index.
                int abc = (seed % (ulong)psscfa.kwbmit(509)).ToString(psscez.kwbmiq(13903)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13950)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsq.wqoeoe(seed, licenseKey, product);
        }
    }
}
