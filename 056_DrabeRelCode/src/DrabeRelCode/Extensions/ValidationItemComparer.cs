/*
 * Orders validation items for non-generic sorting, ascending by Tag, with Type deciding the order
 * between items that share a Tag.
 */
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class ValidationItemComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            var B = x as ValidationItem;
            var A = y as ValidationItem;

            // Within one Tag, an x with Type 0 returns 1 and so sorts after y; otherwise x.Type 1
            // against y.Type 3 gives 2, placing x after y.
            return B.Tag == A.Tag
                       ? B.Type == 0 ? 1 : A.Type - B.Type
                       : (int)B.Tag - (int)A.Tag;
        }
    }
}
