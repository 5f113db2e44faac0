/*
 * Fifteenth validation link: the seed from ValidationStage14 is reduced, checked and perhaps
 * XORed, then either answered here with a message or forwarded to ValidationStage16.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage15
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(778);
            if (seed < (ulong)(long)dobuln.cqlxap(779))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(780) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(781);
                // The remainder hashed here uses a separate modulus from the one at the top, so
                // only a slice of the seed's range reaches GetHashCode.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(782)).ToString(dobulm.cqlxam(48022)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(48109))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(48123), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    // Returning here skips ValidationStage16 through ValidationStage21.
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage16.Validate(seed, text, context, out message);
        }
    }
}
