/*
 * Seventh validation link: the modulus and threshold come from different cqlxap indices than in
 * the earlier stages, but control flows the same way, ending early or moving on to
 * ValidationStage08.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage07
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(745);
            if (seed < (ulong)(long)dobuln.cqlxap(743))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(746) < (ulong)(long)dobuln.cqlxap(46)) seed ^= (ulong)dobuln.cqlxap(747);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(748)).ToString(dobulm.cqlxam(50205)).GetHashCode());
                // Counting the char array equals the concatenated string's length, so the test is
                // simply whether hash text plus suffix is shorter than cqlxap(4).
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50273))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50286), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage08.Validate(seed, text, context, out message);
        }
    }
}
