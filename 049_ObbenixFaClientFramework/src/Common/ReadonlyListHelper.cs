/*
 * Finds the index of the first element equal to a value, comparing with static Equals so nulls
 * match, and returns -1 when none is equal.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Client.Framework.Common;

public static class ReadonlyListHelper
{
    public static int IndexOf<T>(this IReadOnlyList<T> self, T elementToFind)
    {
        int i = 0;
        foreach (T element in self)
        {
            if (Equals(element, elementToFind))
            {
                return i;
            }

            i++;
        }

        return -1;
    }
}
