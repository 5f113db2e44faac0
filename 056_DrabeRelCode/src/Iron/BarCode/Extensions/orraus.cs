/*
 * Narrows the seed with its own modulus and threshold. Passing the hash-length check returns a
 * seed-formatted result; failing it, or exceeding the threshold, sends the reduced seed to
 * orraut.ltqmlk.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
    internal static class orraus
    {
        internal static bool sewnqn(ulong seed, string text, orrash option, out string result)
        {
            // Each link's modulus applies to the previous link's output, so the remainders
            // compound along the chain.
            seed %= (ulong)(long)orrbkn.jcomog(342);
            if (seed < (ulong)(long)orrbkn.jcomog(343))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(344) < (ulong)(long)orrbkn.jcomog(77))
                {
                    seed ^= (ulong)orrbkn.jcomog(345);
                }
                int hash = (seed % (ulong)(long)orrbkn.jcomog(346)).ToString(orrbkm.jcomod(56412)).GetHashCode();
                if (string.Concat(hash.ToString(), orrbkm.jcomod(56400)).ToArray().Count() < orrbkn.jcomog(3))
                {
                    result = string.Format(orrbkm.jcomod(56365), seed);
                    result.Substring(orrbkn.jcomog(1), result.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return orraut.ltqmlk(seed, text, option, out result);
        }
    }
}
