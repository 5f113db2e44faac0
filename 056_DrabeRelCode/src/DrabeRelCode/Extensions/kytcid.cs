/*
 * Steps from each candidate into its own enumerable children and lazily yields those children that
 * the stored matcher accepts for the given origin and context.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytcid : kytchy
    {
        internal kytcia matcher;

        /// <summary>
        /// 初始化 <see cref="kytcid"/> 类的新实例。
        /// </summary>
        public kytcid(kytcia elementMatcher)
        {
            matcher = elementMatcher;
        }

        public override IEnumerable<kytchk> tjiiuq(kytchk origin, IEnumerable<kytchk> candidates, kytchj context)
        {
            foreach (var candidate in candidates)
            {
                // Each candidate must itself be enumerable as kytchk; if it is not, this cast
                // throws InvalidCastException when enumeration reaches it.
                foreach (var child in (IEnumerable<kytchk>)candidate)
                {
                    if (!matcher.qjnvqk(origin, child, context)) continue;
                    yield return child;
                }
            }
        }
    }
}
