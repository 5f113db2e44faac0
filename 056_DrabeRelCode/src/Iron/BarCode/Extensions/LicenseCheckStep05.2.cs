/*
 * Fifth step. It reduces the seed and tests it against a bound. It then either stops with a
 * message and a result taken from lkfscc.gvpath(1) or hands the seed to LicenseCheckStep06.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep05
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            // Each step takes the previous step's output, so changing one divisor or XOR mask
            // shifts the seed seen by every later step.
            seed %= (ulong)lkfscc.gvpath(765);

            if (seed < (ulong)lkfscc.gvpath(766))
            {
                if (seed % (ulong)lkfscc.gvpath(767) < (ulong)lkfscc.gvpath(56))
                {
                    seed ^= (ulong)lkfscc.gvpath(768);
                }
                var hash = (seed % (ulong)lkfscc.gvpath(769)).ToString(lkfscb.gvpate(8110)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(8114)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(8124), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep06.Check(seed, key, context, out message);
        }

    }

}
