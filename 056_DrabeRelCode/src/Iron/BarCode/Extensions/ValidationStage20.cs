/*
 * Twentieth validation link and the last numbered one of this shape: after the reduce, test, XOR
 * and length check it calls ValidationStage21, which works differently.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage20
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            // This is the last modulus in the chain; ValidationStage21 adds to the seed instead of
            // reducing it.
            seed %= (ulong)(long)dobuln.cqlxap(799);
            if (seed < (ulong)(long)dobuln.cqlxap(800))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(801) < (ulong)(long)dobuln.cqlxap(3)) seed ^= (ulong)dobuln.cqlxap(802);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(26)).ToString(dobulm.cqlxam(47806)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(47763))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(47768), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    // Returns whether dobuln.cqlxap(1) is nonzero, while ValidationStage21 tests
                    // dobuln.cqlxap(0) on its own early exit.
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage21.Validate(seed, text, context, out message);
        }
    }
}
