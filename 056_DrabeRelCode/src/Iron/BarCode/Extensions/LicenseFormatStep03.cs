/*
 * Last message-producing seed check; when its hash-length test does not return, rnfelj.mpgagw
 * receives the seed and is responsible for assigning message.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal static class LicenseFormatStep03
    {
        internal static bool Check(ulong seed, string licenseKey, rnfefz context, out string message)
        {
            seed %= (ulong)rnfewk.wpckdb(8);
            if (seed < (ulong)rnfewk.wpckdb(622))
            {
                if (seed % (ulong)rnfewk.wpckdb(70) < (ulong)rnfewk.wpckdb(53)) { seed = seed ^ (ulong)rnfewk.wpckdb(623); }
                var hash = (seed % (ulong)rnfewk.wpckdb(624)).ToString(rnfewj.wpckcy(44114)).GetHashCode();
                if (hash.ToString().ToArray().Concat(rnfewj.wpckcy(44197)).Count() < rnfewk.wpckdb(4))
                {
                    // The seed shown in message is the value left after this step's modulo and
                    // optional XOR.
                    message = string.Format(rnfewj.wpckcy(44205), seed);
                    message.Substring(rnfewk.wpckdb(1), message.Length - rnfewk.wpckdb(0));
                    return rnfewk.wpckdb(1) != 0;
                }
            }

            // On this path message is set only by rnfelj.mpgagw, through the out argument that is
            // passed straight along.
            return rnfelj.mpgagw(seed, licenseKey, context, out message);
        }
    }
}
