/*
 * Ends the check chain: it compares a seed-derived string with a formatted form of the seed, and
 * on a match it builds a message from context and answers from lkfscc.gvpath(0); otherwise
 * lkfruu.vpdxwr decides the result.
 */
using System;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckFinal
    {
        /// <summary>
        /// Shared across calls; this method sets it but never clears it, so one match makes every
        /// later call take the matched branch.
        /// </summary>
        internal static bool matched = default;

        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed += (ulong)DateTime.Now.Millisecond;

            string combined = seed.ToString() + string.Format(lkfscb.gvpate(4510), key, context);

            if (matched == false)
            {
                matched = combined == seed.ToString(lkfscb.gvpate(4535));
            }

            if (matched)
            {
                message = string.Format(lkfscb.gvpate(4539), context);

                message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                return lkfscc.gvpath(0) != 0;
            }

            return lkfruu.vpdxwr(key, context, out message);
        }

    }
}
