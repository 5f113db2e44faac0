/*
 * Boolean stage: the seed is reduced and compared, as a decimal, with a table value; a short
 * formatted remainder ends the chain with psscfa.kwbmit(1) != 0, else pssbsy.bniwdf decides.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.Linq;

    internal static class pssbsx
    {
        internal static bool lbbnuw(ulong seed, string licenseKey, pssbop product)
        {
            seed %= (ulong)psscfa.kwbmit(535);

            if (seed < new decimal(psscfa.kwbmit(76)))
            {
                if (seed % (ulong)psscfa.kwbmit(536) < (ulong)psscfa.kwbmit(86)) { seed ^= (ulong)psscfa.kwbmit(537); }

                // Unlike the void stages, abc here is the formatted remainder itself, not its hash
                // code.
                string abc = (seed % (ulong)psscfa.kwbmit(538)).ToString(psscez.kwbmiq(14222));

                if ((abc + psscez.kwbmiq(14267)).ToCharArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }

            return pssbsy.bniwdf(seed, licenseKey, product);
        }
    }
}
