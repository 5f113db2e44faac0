/*
 * Pools native heap blocks from Marshal.AllocHGlobal so they can be reused instead of being freed
 * and allocated again. Allocate hands out a free pooled block, grows the pool, or swaps a free
 * block for a larger one. Requests outside the size window, or made while the in-use limit is
 * reached, skip the pool. Free marks a pooled block free for reuse and releases any other pointer
 * at once, so every pointer from Allocate must go back through Free. ReleaseUnused returns free
 * pooled blocks to the system, and all count and list updates happen under a lock on the entries
 * list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace DrabeRelCode.Extensions
{
    static class UnmanagedMemoryCache
    {
        /// <summary>
        /// Bookkeeping for one pooled block; Size is the capacity that was allocated, which can be
        /// larger than what the current holder asked for.
        /// </summary>
        private class CacheEntry
        {
            public IntPtr Pointer;
            public int Size;
            public bool IsFree;
            public CacheEntry(IntPtr memory, int capacity)
            {
                this.Pointer = memory;
                this.Size = capacity;
                this.IsFree = false;
            }
        }
        private static int maxEntries;
        private static int entryCount;
        /// <summary>
        /// Pooled blocks currently handed out; entryCount minus usedCount is the number of free
        /// pooled blocks.
        /// </summary>
        private static int usedCount;
        private static int totalCachedBytes;
        private static int maxCachedSize;
        private static int minCachedSize;
        private static List<CacheEntry> entries;
        public static IntPtr Allocate(int size)
        {
            lock (entries)
            {
                // Requests served here are not recorded, so Free later releases them directly
                // because their pointer is not found in entries.
                if (usedCount >= maxEntries) return Marshal.AllocHGlobal(size);
                if (size > maxCachedSize || size < minCachedSize) return Marshal.AllocHGlobal(size);
                // No pooled block is free, so the pool grows by a new block of exactly the
                // requested size.
                if (entryCount == usedCount) 
                {
                    var ptrReturn = Marshal.AllocHGlobal(size);
                    entries.Add(new CacheEntry(ptrReturn, size));
                    entryCount++;
                    usedCount++;
                    totalCachedBytes += size;
                    return ptrReturn;
                }
                // First fit: a free 4096-byte block satisfies a 1000-byte request and is returned
                // whole, still recorded as Size 4096.
                for (int i = 0; i < entryCount; i++)
                {
                    var cache = entries[i];
                    if (cache.IsFree && cache.Size >= size)
                    {
                        cache.IsFree = false;
                        usedCount++;
                        return cache.Pointer;
                    }
                }
                // Every free block is too small, so the first free one is released and replaced by
                // a block of the requested size; entryCount stays the same because one entry
                // leaves and one joins.
                for (int i = 0; i < entryCount; i++)
                {
                    var cache = entries[i];
                    if (cache.IsFree)
                    {
                        Marshal.FreeHGlobal(cache.Pointer);
                        totalCachedBytes -= cache.Size;
                        entries.RemoveAt(i);
                        var ptr = Marshal.AllocHGlobal(size);
                        entries.Add(new CacheEntry(ptr, size));
                        usedCount += 1;
                        totalCachedBytes += size;
                        return ptr;
                    }
                }
                return IntPtr.Zero;
            }
        }
        public static void Free(IntPtr pointer)
        {
            lock (entries)
            {
                // Finds the entry by pointer value.
                for (int i = 0; i < entryCount; i ++)
                {
                    bool isSearch = entries[i].Pointer == pointer;
                    if (isSearch)
                    {
                        entries[i].IsFree = true;
                        usedCount--;
                        return;
                    }
                }
                Marshal.FreeHGlobal(pointer);
            }
        }
        public static int ReleaseUnused()
        {
            int count = 0;
            lock (entries)
            {
                // Walking backward keeps the indexes of entries not yet visited valid while
                // RemoveAt shifts the later ones down.
                for (int i = entryCount - 1; i >= 0; i--)
                {
                    if (entries[i].IsFree)
                    {
                        Marshal.FreeHGlobal(entries[i].Pointer);
                        totalCachedBytes -= entries[i].Size;
                        entries.RemoveAt(i);
                        count++;
                    }
                }
                // Adjusted once after the loop, because the loop bound is computed from the old
                // count.
                entryCount -= count;
            }
            return count;
        }
        public static int MaxEntries
        {
            get
            {
                lock (entries)
                {
                    return maxEntries;
                }
            }
            set
            {
                lock (entries)
                {
                    // Clamps the limit to the range from 0 to upnrho.qvqupb(15).
                    maxEntries = Math.Max(0, Math.Min(upnrho.qvqupb(15), value));
                }
            }
        }
        public static int EntryCount
        {
            get
            {
                lock (entries)
                {
                    return entryCount;
                }
            }
        }
        public static int UsedCount
        {
            get
            {
                lock (entries)
                {
                    return usedCount;
                }
            }
        }
        public static int FreeCount
        {
            get
            {
                lock (entries)
                {
                    return entryCount - usedCount;
                }
            }
        }
        public static int TotalCachedBytes
        {
            get
            {
                lock (entries)
                {
                    return totalCachedBytes;
                }
            }
        }
        public static int MaxCachedSize
        {
            get
            {
                return maxCachedSize;
            }
            set
            {
                maxCachedSize = value;
            }
        }
        public static int MinCachedSize
        {
            get
            {
                return minCachedSize;
            }
            set
            {
                minCachedSize = value;
            }
        }
        /// <summary>
        /// Runs before any member is first used, so entries exists before any method locks on it.
        /// </summary>
        static UnmanagedMemoryCache()
        {
            maxEntries = upnrho.qvqupb(20);
            totalCachedBytes = 0;
            minCachedSize = upnrho.qvqupb(3638);
            maxCachedSize = upnrho.qvqupb(3637);
            entryCount = 0;
            usedCount = 0;
            entries = new List<CacheEntry>();
        }
    }
}
