// Stand-in for the newer collection helpers missing from .NET Framework 4.8: Enumerable.FirstOrDefault
// with a default value (.NET 6), CollectionExtensions.AsReadOnly on IList (.NET 7), and the array
// IndexOf that newer C# finds through span conversion.
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Collections.Generic
{
    public static class CollectionCompat
    {
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, TSource defaultValue)
        {
            foreach (var item in source)
                if (predicate(item))
                    return item;
            return defaultValue;
        }

        public static ReadOnlyCollection<T> AsReadOnly<T>(this IList<T> list) => new(list);

        public static int IndexOf<T>(this T[] array, T value) => Array.IndexOf(array, value);
    }
}
