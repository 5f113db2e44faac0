/*
 * Sixteenth validation link, repeating the reduce, test, XOR and hash-length steps; a short hash
 * text ends validation with a formatted message, and anything else goes to ValidationStage17.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage16
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(783);
            // All limits are fetched through dobuln.cqlxap calls where they are used; none are
            // held in fields of this class.
            if (seed < (ulong)(long)dobuln.cqlxap(784))
            {
                if (seed % (ulong)(long)dobuln.cqlxap(785) < (ulong)(long)dobuln.cqlxap(2)) seed ^= (ulong)dobuln.cqlxap(786);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(787)).ToString(dobulm.cqlxam(48075)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(48092))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // The seed placed in the message is the value after this stage's reduction and
                    // any XOR.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(47653), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage17.Validate(seed, text, context, out message);
        }
    }
}
