/*
 * Fourth link of the validation chain: same reduce, optional XOR, hash and length steps as the
 * earlier stages, with its own constants; a failed length check returns here, otherwise
 * ValidationStage05 continues with the new seed.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage04
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(732);
            if (seed < (ulong)(long)dobuln.cqlxap(733))
            {
                // The XOR alters the seed only for remainders under the second constant, and the
                // altered value is what the hash and all later stages see.
                if (seed % (ulong)(long)dobuln.cqlxap(734) < (ulong)(long)dobuln.cqlxap(67)) seed ^= (ulong)dobuln.cqlxap(735);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(736)).ToString(dobulm.cqlxam(50661)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50669))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50676), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage05.Validate(seed, text, context, out message);
        }
    }
}
