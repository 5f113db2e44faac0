/*
 * Reduces the seed from pssbsm by a table modulus and, when the inner length test does not return,
 * hands the reduced and possibly XORed seed to pssbso.wkagpo.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsn
    {
        internal static void adneis(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(496);

            // Seeds at or above this value go straight to the next stage without the hash test.
            if (seed < (ulong)psscfa.kwbmit(497))
            {
                if (seed % (ulong)psscfa.kwbmit(498) < (ulong)psscfa.kwbmit(4))
                {
                    seed ^= (ulong)psscfa.kwbmit(499);
                }

                int abc = (seed % (ulong)psscfa.kwbmit(500)).ToString(psscez.kwbmiq(13956)).GetHashCode();

                if ((abc.ToString() + psscez.kwbmiq(13952)).ToArray().Count() < psscfa.kwbmit(4))
                {
                    return;
                }
            }

            pssbso.wkagpo(seed, licenseKey, product);
        }
    }
}
