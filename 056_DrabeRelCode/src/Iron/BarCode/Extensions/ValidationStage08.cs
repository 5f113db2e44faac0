/*
 * Eighth validation link: reduces and tests the seed passed down from ValidationStage07, answers
 * early with a seed-based message when the hash text is short, and otherwise lets
 * ValidationStage09 produce the outcome.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage08
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(749);
            // Values at or above the threshold bypass the checks entirely.
            if (seed < (ulong)(long)dobuln.cqlxap(750))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(751) < (ulong)(long)dobuln.cqlxap(55)) seed ^= (ulong)dobuln.cqlxap(752);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(753)).ToString(dobulm.cqlxam(50246)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50250))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // Because the seed is formatted into the message, calls that reach this branch
                    // with different seeds produce different messages.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50266), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage09.Validate(seed, text, context, out message);
        }
    }
}
