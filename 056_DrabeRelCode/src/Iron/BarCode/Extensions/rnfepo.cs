/*
 * Reduces the seed with modulus and threshold values taken from the rnfewk table and, on one
 * branch, may return early depending on the length of the formatted remainder. Otherwise it passes
 * the seed, key and product to rnfepp.tioypb.
 */
using System;
using IronSoftware.Exceptions;
using static Iron.BarCode.Extensions.rnfewj;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class rnfepo
    {
        internal static bool vusaix(ulong seed, string key, rnfefz product)
        {
            // The seed's range after this step depends on the table modulus. The early return
            // below can only be reached when the reduced seed falls under a second table value.
            seed %= (ulong)rnfewk.wpckdb(1063);
            if ((decimal)seed < rnfewk.wpckdb(1064))
            {
                if (seed % (ulong)rnfewk.wpckdb(778) < (ulong)rnfewk.wpckdb(1065))
                {
                    seed ^= (ulong)rnfewk.wpckdb(1066);
                }
                var remainder = seed % (ulong)rnfewk.wpckdb(1067);
                var formatted = remainder.ToString(wpckcy(54518));
                var length = string.Concat(formatted, wpckcy(54480)).ToArray().Count();
                if (length < rnfewk.wpckdb(4)){
                    return rnfewk.wpckdb(1) != 0;
                }
            }
            return rnfepp.tioypb(seed, key, product);
        }
    }
}
