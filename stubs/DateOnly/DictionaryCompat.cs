// Stand-in for CollectionExtensions.TryAdd and GetValueOrDefault on dictionaries (.NET Core 2.0+),
// missing from .NET Framework 4.8: adds only when the key is not there yet; reads with a fallback.
namespace System.Collections.Generic
{
    public static class DictionaryCompat
    {
        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) =>
            dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }
}
