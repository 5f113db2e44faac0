/*
 * Thirteenth validation link: the seed is reduced and checked once more; an early exit yields a
 * message built from the seed, and the usual path passes everything to ValidationStage14.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage13
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(771);
            if (seed < (ulong)(long)dobuln.cqlxap(772))
            {
                // The XOR and the reduction above are the only changes to the seed; text and
                // context are never read in this stage, only passed along.
                if (seed % (ulong)(long)dobuln.cqlxap(773) < (ulong)(long)dobuln.cqlxap(47)) seed ^= (ulong)dobuln.cqlxap(774);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(518)).ToString(dobulm.cqlxam(47947)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(47964))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(48037), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage14.Validate(seed, text, context, out message);
        }
    }
}
