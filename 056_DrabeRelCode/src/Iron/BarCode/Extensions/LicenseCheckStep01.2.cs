/*
 * One link in a seventeen-step chain that ends in LicenseCheckFinal. It reduces the seed modulo a
 * divisor and may XOR it. It then either returns early with a message built from the seed or
 * passes the changed seed to LicenseCheckStep02.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseCheckStep01
    {
        internal static bool Check(ulong seed, string key, lkfrld context, out string message)
        {
            seed %= (ulong)lkfscc.gvpath(748);

            if (seed < (ulong)lkfscc.gvpath(749))
            {
                if (seed % (ulong)lkfscc.gvpath(750) < (ulong)lkfscc.gvpath(71))
                {
                    seed ^= (ulong)lkfscc.gvpath(751);
                }
                // string.GetHashCode can differ between processes on .NET Core, so whether this
                // branch exits can vary from run to run.
                var hash = (seed % (ulong)lkfscc.gvpath(752)).ToString(lkfscb.gvpate(7963)).GetHashCode();
                var length = string.Concat(hash.ToString(), lkfscb.gvpate(7967)).ToArray().Count();
                if (length < lkfscc.gvpath(4))
                {
                    message = string.Format(lkfscb.gvpate(7977), seed);

                    message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));

                    return lkfscc.gvpath(1) != 0;
                }
            }

            return LicenseCheckStep02.Check(seed, key, context, out message);
        }

    }

}
