/*
 * Nineteenth validation link: reduces and checks the seed, returns its own message and flag when
 * the hash text is short, and otherwise hands off to ValidationStage20.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Iron.BarCode.Extensions;
using Microsoft.Maui.Graphics;

namespace Iron.BarCode.Extensions
{
    internal static class ValidationStage19
    {
        internal static bool Validate(ulong seed, string text, dobtvg context, out string message)
        {
            seed %= (ulong)(long)dobuln.cqlxap(796);
            if (seed < (ulong)(long)dobuln.cqlxap(797))
            {
                // When reached through the chain, the seed seen here has already been through
                // every earlier stage's reduction and any XOR.
                if (seed % (ulong)(long)dobuln.cqlxap(346) < (ulong)(long)dobuln.cqlxap(2)) seed ^= (ulong)dobuln.cqlxap(798);
                int hash = (int)((seed % (ulong)(long)dobuln.cqlxap(351)).ToString(dobulm.cqlxam(47708)).GetHashCode());
                if (Enumerable.ToArray<char>((string.Concat((object)hash.ToString(), (object)dobulm.cqlxam(47783))).AsEnumerable<char>()).AsEnumerable<char>().Count<char>() < (int)dobuln.cqlxap(4))
                {
                    // The message embeds the seed as this stage holds it, so it shows the value
                    // that ended the chain.
                    message = string.Format((IFormatProvider)null, dobulm.cqlxam(47791), (object)seed);
                    message.Substring((int)dobuln.cqlxap(1), (int)(message.Length - (int)dobuln.cqlxap(0)));
                    return (int)dobuln.cqlxap(1) != 0;
                }
            }
            return ValidationStage20.Validate(seed, text, context, out message);
        }
    }
}
