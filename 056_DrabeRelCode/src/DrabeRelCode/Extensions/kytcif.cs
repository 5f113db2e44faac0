/*
 * Yields just the origin and ignores both candidates and context.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytcif : kytchy
    {
        private kytcif()
        {
        }

        public override IEnumerable<kytchk> tjiiuq(kytchk origin, IEnumerable<kytchk> candidates, kytchj context)
            => new[] { origin };

        /// <summary>
        /// The private constructor leaves this as the only instance.
        /// </summary>
        public static readonly kytcif yfhsjo = new kytcif();
    }
}
