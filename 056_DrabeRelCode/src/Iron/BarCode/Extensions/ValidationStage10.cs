/*
 * Tenth validation link: runs the shared modulus, threshold, XOR and hash-length sequence, and
 * either returns its own message and flag or delegates both to ValidationStage11.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage10
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(757);
            if (seed < (ulong)(long)dobuln.cqlxap(758))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(759) < (ulong)(long)dobuln.cqlxap(33)) seed ^= (ulong)dobuln.cqlxap(760);
                // The remainder becomes text through a format string from dobulm.cqlxam before
                // hashing, so that format decides which characters are hashed.
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(761)).ToString(dobulm.cqlxam(50334)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50402))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // Every numbered stage's early exit takes its flag from dobuln.cqlxap(1) but
                    // uses its own message format.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50418), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage11.Validate(seed, text, context, out message);
        }
    }
}
