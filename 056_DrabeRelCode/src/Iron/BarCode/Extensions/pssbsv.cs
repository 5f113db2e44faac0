/*
 * Mixes the current millisecond into the seed, may set the static flag ytwhki, and calls
 * pssbyg.jgtxml with the key and product unless that flag is set.
 */
namespace Iron.BarCode.Extensions
{
    using System;

    internal static class pssbsv
    {
        internal static bool ytwhki;

        internal static void bohcwn(ulong seed, string licenseKey, pssbop product)
        {
            // DateTime.Now.Millisecond is 0 to 999, so the seed grows by at most 999.
            seed += (ulong)DateTime.Now.Millisecond;

            string marker = seed.ToString() + psscez.kwbmiq(14324) + licenseKey + psscez.kwbmiq(14306);

            // ytwhki is only assigned while false, so once true it stays true for every later call
            // in the process.
            if (!ytwhki)
            {
                ytwhki = marker == seed.ToString(psscez.kwbmiq(14231));
            }

            if (ytwhki)
            {
                return;
            }

            pssbyg.jgtxml(licenseKey, product);
        }
    }
}
