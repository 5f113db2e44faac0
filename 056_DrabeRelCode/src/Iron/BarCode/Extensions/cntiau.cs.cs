/*
 * Reduces a numeric seed with modular arithmetic against looked-up constants, may return early
 * from one branch, and otherwise passes the reduced seed, key and context to
 * LicenseStateCheck.Check.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseSeedCheck
    {

        internal static bool Check(ulong seed, string key, cnthrf context)
        {
            seed %= (ulong)(long)cntiik.hvdwhi(1083);

            if ((decimal)seed < cntiik.hvdwhi(1084))
            {
                if (seed % (ulong)(long)cntiik.hvdwhi(802) < (ulong)(long)cntiik.hvdwhi(1085))
                {
                    seed ^= (ulong)cntiik.hvdwhi(1086);
                }

                string remainder = (seed % (ulong)(long)cntiik.hvdwhi(1087)).ToString(cntiij.hvdwhf(53774));

                if ((remainder + cntiij.hvdwhf(53778)).ToArray().Count() < cntiik.hvdwhi(4))
                    return cntiik.hvdwhi(1) != 0;
            }

            return LicenseStateCheck.Check(seed, key, context);
        }

    }
}
