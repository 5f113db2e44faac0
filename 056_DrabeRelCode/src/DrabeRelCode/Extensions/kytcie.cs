/*
 * Lazily filters candidates through the stored matcher, but a candidate that is a kytcha is
 * replaced by the items from its jocpot(). Those items are tested instead, so the kytcha itself is
 * not tested or yielded directly.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytcie : kytchy
    {
        internal kytcia matcher;

        /// <summary>
        /// 初始化 <see cref="kytcie"/> 类的新实例。
        /// </summary>
        public kytcie(kytcia elementMatcher)
        {
            matcher = elementMatcher;
        }

        public override IEnumerable<kytchk> tjiiuq(kytchk origin, IEnumerable<kytchk> candidates, kytchj context)
        {
            foreach (var element in candidates)
            {
                // Expansion goes one level deep: items returned by jocpot() are matched and
                // yielded without being expanded again.
                if (element is kytcha elementAsRelationships)
                {
                    foreach (var relationship in elementAsRelationships.jocpot())
                    {
                        if (!matcher.qjnvqk(origin, relationship, context)) continue;
                        yield return relationship;
                    }
                }
                else
                {
                    if (!matcher.qjnvqk(origin, element, context)) continue;
                    yield return element;
                }
            }
        }
    }
}
