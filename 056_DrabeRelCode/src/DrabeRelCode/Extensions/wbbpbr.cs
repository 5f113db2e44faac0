/*
 * Ignores operands and context and returns a one-element array holding only source.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    sealed class wbbpbr : wbbpbk
    {
        /// <summary>
        /// The private constructor leaves dieekt as the only instance.
        /// </summary>
        wbbpbr()
        {
        }

        public override IEnumerable<wbbpaw> xtqwth(wbbpaw source, IEnumerable<wbbpaw> operands, wbbpav context)
        {
            return new wbbpaw[] { source };
        }

        public static readonly wbbpbr dieekt = new wbbpbr();
    }
}
