/*
 * Second validation link: reduces the seed with its own modulus, may flip bits with XOR, checks
 * the hash-text length, and either returns its own message and flag or defers to
 * ValidationStage03.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage02
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(723);
            if (seed < (ulong)(long)dobuln.cqlxap(724))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(725) < (ulong)(long)dobuln.cqlxap(46)) seed ^= (ulong)dobuln.cqlxap(726);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(727)).ToString(dobulm.cqlxam(50517)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(50521))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(50599), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    // The early-exit result is whether dobuln.cqlxap(1) is nonzero; message is
                    // assigned on every path, here or by the next stage, as the out parameter
                    // requires.
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage03.Validate(seed, text, context, out message);
        }
    }
}
