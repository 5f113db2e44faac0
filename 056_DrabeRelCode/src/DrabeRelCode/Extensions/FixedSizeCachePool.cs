/*
 * Pool of strings kept in a chained hash table of 32 buckets, so that repeated text maps to one
 * shared string instance. FindItem looks up a range of a char array, and Add looks up a whole
 * string. Both use the same hash, seeded with the tick count read when the type is initialized, so
 * a string added once is found by either. Both return string.Empty for length zero. FindItem
 * returns null on a miss, while Add hands a missing string and its hash to AddEntry.
 */
using System;
namespace DrabeRelCode.Extensions
{
    sealed partial class FixedSizeCachePool : CachePool
    {
        /// <summary>
        /// The same seed is used by every instance in a process but differs between runs, so bucket
        /// placement changes from run to run.
        /// </summary>
        readonly static int _startTicks = Environment.TickCount;
        int _count;
        Entry[] _entries;
        /// <summary>
        /// The bucket index is hash &amp; _mask, so the table length must stay _mask + 1, with
        /// _mask one less than a power of two. For example, a hash of 100 lands in bucket 4.
        /// </summary>
        int _mask = 31;
        public FixedSizeCachePool()
        {
            _entries = new Entry[_mask + 1];
        }
        public override string FindItem(char[] chars, int start, int length)
        {
            if (length == 0)
            {
                return string.Empty;
            }
            var hashCode = length + _startTicks;
            // The first character is mixed in outside the loop so that the loop can start at start
            // + 1. The result equals what Add's loop computes over the same characters.
            hashCode += hashCode << 7 ^ chars[start];
            var end = start + length;
            for (int i = start + 1; i < end; i++)
            {
                hashCode += hashCode << 7 ^ chars[i];
            }
            // These final shifts spread the high bits into the low bits that the mask keeps.
            hashCode -= hashCode >> 17;
            hashCode -= hashCode >> 11;
            hashCode -= hashCode >> 5;
            var entry = _entries[hashCode & _mask];
            while (entry != null)
            {
                // The stored hash is compared first as a cheap filter before the
                // character-by-character check.
                if (entry.Hash == hashCode && CompareString(entry.Key, chars, start, length))
                {
                    return entry.Key;
                }
                entry = entry.Next;
            }
            return null;
        }
        public string Add(string value)
        {
            // Null is rejected, while an empty string returns string.Empty without being stored.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            var length = value.Length;
            if (length == 0)
            {
                return string.Empty;
            }
            var hashCode = length + _startTicks;
            for (int i = 0; i < value.Length; i++)
            {
                hashCode += hashCode << 7 ^ value[i];
            }
            hashCode -= hashCode >> 17;
            hashCode -= hashCode >> 11;
            hashCode -= hashCode >> 5;
            var entry = _entries[hashCode & _mask];
            while (entry != null)
            {
                // The ordinal comparison matches CompareString, which compares raw char values, so
                // both lookups agree on equality.
                if (entry.Hash == hashCode && entry.Key.Equals(value, StringComparison.Ordinal))
                {
                    return entry.Key;
                }
                entry = entry.Next;
            }
            return AddEntry(value, hashCode);
        }
        private static bool CompareString(string value, char[] chars, int start, int length)
        {
            if (value.Length != length)
            {
                return false;
            }
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != chars[start + i])
                {
                    return false;
                }
            }
            return true;
        }
        private class Entry
        {
            internal readonly string Key;
            internal readonly int Hash;
            /// <summary>
            /// Links the entries that share a bucket; Key and Hash are fixed once the entry is
            /// created.
            /// </summary>
            internal Entry Next;
            internal Entry(string value, int hash, Entry next)
            {
                Key = value;
                Hash = hash;
                Next = next;
            }
        }
    }
}
