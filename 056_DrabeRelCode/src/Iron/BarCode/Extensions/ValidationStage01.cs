/*
 * Opens the validation chain: the seed is reduced and tested as in the dispatch stages, and a
 * short hash text ends validation here with a message built from the seed; otherwise
 * ValidationStage02 decides the result and message.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage01
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(720);
            if (seed < (ulong)(long)dobuln.cqlxap(721))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(18) < (ulong)(long)dobuln.cqlxap(4)) seed ^= (ulong)dobuln.cqlxap(722);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(73)).ToString(dobulm.cqlxam(50537)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50541))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // The early-exit message is the seed inserted into a format string from
                    // dobulm.cqlxam, with a null provider so the current culture formats the
                    // number.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50557), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage02.Validate(seed, text, context, out message);
        }
    }
}
