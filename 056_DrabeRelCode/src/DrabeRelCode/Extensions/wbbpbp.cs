/*
 * Lazily flattens the operands, each cast to a wbbpaw sequence, and yields only the inner items
 * for which dieeks.jtcvmg returns false.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    sealed class wbbpbp : wbbpbk
    {
        internal wbbpbm dieeks;

        public wbbpbp(wbbpbm matcher)
        {
            dieeks = matcher;
        }

        public override IEnumerable<wbbpaw> xtqwth(wbbpaw source, IEnumerable<wbbpaw> operands, wbbpav context)
        {
            foreach (var group in operands)
            {
                // An operand that is not an IEnumerable<wbbpaw> throws InvalidCastException here,
                // but only once the caller starts iterating.
                foreach (var item in (IEnumerable<wbbpaw>)group)
                {
                    if (dieeks.jtcvmg(source, item, context))
                        continue;
                    yield return item;
                }
            }
        }
    }
}
