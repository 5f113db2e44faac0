/*
 * Applies the common reduce, threshold and XOR pattern to the seed from pssbsl, then forwards it
 * to pssbsn.adneis unless the length test ends this call first.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsm
    {
        internal static void rhyuhu(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(492);

            if (seed < (ulong)psscfa.kwbmit(493))
            {
                if (seed % (ulong)psscfa.kwbmit(117) < (ulong)psscfa.kwbmit(33))
                {
                    seed ^= (ulong)psscfa.kwbmit(494);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(495)).ToString(psscez.kwbmiq(14052)).GetHashCode();

                // abc.ToString() has at least one character, so the suffix and the table limit
                // decide how short the text can be.
                if ((abc.ToString() + psscez.kwbmiq(13979)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbsn.adneis(seed, licenseKey, product);
        }
    }
}
