/*
 * Twelfth step, using the same reduce-and-test pattern. It hands the seed to LicenseCheckStep13
 * unless the hash-length check stops the chain here with a message and a result.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep12
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(794);

            if (seed < (ulong)lkfscc.gvpath(795))
            {
                if (seed % (ulong)lkfscc.gvpath(796) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(797);
                }
                // String hashes can differ between processes on .NET Core, so whether this step
                // exits early may vary from run to run.
                var hash = (seed % (ulong)lkfscc.gvpath(798)).ToString(lkfscb.gvpate(7865)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7873)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7886), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep13.Check(seed, key, context, out message);
        }

    }

}
