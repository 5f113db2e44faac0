/*
 * Sixth validation link, following the shared pattern: reduce, threshold test, conditional XOR,
 * hash, length check, then either an early answer built from the seed or a call to
 * ValidationStage07.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage06
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(740);
            if (seed < (ulong)(long)dobuln.cqlxap(741))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(742) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(743);
                // The (int) cast changes nothing on the int from GetHashCode; only the decimal
                // text of hash feeds the next test.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(744)).ToString(dobulm.cqlxam(50234)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50181))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // The message carries the already reduced and possibly XORed seed, not the
                    // value the stage received.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50186), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage07.Validate(seed, text, context, out message);
        }
    }
}
