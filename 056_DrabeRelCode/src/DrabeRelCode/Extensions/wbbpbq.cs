/*
 * Filters operands through dieeks.jtcvmg, keeping those for which it returns false; a wbbpam
 * operand is first expanded into its tyqkvc() elements, which are then filtered one by one.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    sealed class wbbpbq : wbbpbk
    {
        internal wbbpbm dieeks;

        public wbbpbq(wbbpbm matcher)
        {
            dieeks = matcher;
        }

        public override IEnumerable<wbbpaw> xtqwth(wbbpaw source, IEnumerable<wbbpaw> operands, wbbpav context)
        {
            foreach (var op in operands)
            {
                // Example: with operands [a, sc], sc.tyqkvc() giving [b, c], and jtcvmg true only
                // for b, the result is a, then c.
                if (op is wbbpam sc)
                {
                    foreach (var xc in sc.tyqkvc())
                    {
                        if (dieeks.jtcvmg(source, xc, context))
                            continue;
                        yield return xc;
                    }
                }
                else
                {
                    if (dieeks.jtcvmg(source, op, context))
                        continue;
                    yield return op;
                }
            }
        }
    }
}
