/*
 * Offsets the seed by the current millisecond and compares a string built from the seed, the key
 * and the seed's hash with another formatting of the seed. Any match is latched in the static
 * nkkqpn flag. While that flag is set, the call returns a table-derived value; otherwise the key
 * and product go on to rnfepq.yjcjbi.
 */
using System;
using IronSoftware.Exceptions;
using static Iron.BarCode.Extensions.rnfewj;

namespace Iron.BarCode.Extensions
{
    internal static class rnfepp
    {
        /// <summary>
        /// Shared by every caller and never cleared in this class, so a single match also changes
        /// the result of all later calls.
        /// </summary>
        internal static bool nkkqpn = false;
        internal static bool tioypb(ulong seed, string key, rnfefz product)
        {
            // Because DateTime.Now.Millisecond is added, the same seed can give different strings
            // on different calls.
            seed += (ulong)DateTime.Now.Millisecond;
            var combined = seed.ToString() + string.Format(wpckcy(56101), key, seed.GetHashCode());
            if (!nkkqpn)
            {
                nkkqpn = (combined == seed.ToString(wpckcy(56126)));
            }
            if (nkkqpn)
            {
                var hashText = string.Format(wpckcy(56072), seed.GetHashCode());
                hashText.Substring(rnfewk.wpckdb(1), hashText.Length - rnfewk.wpckdb(0));
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfepq.yjcjbi(key, product);
        }
    }
}
