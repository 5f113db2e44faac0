using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Pooled allocation and release of unmanaged (HGlobal) memory blocks
    /// </summary>
    internal static class MemoryHelper
    {
        private static int maxPooledBlocks;
        private static int pooledBlockCount;
        private static int usedBlockCount;
        private static int totalAllocatedBytes;
        private static int indexMaxAllocMemory;
        private static int indexMinAllocMemory;
        /// <summary>
        /// Also serves as the lock object for all shared state; pooledBlockCount always equals
        /// mItems.Count.
        /// </summary>
        private static List<PoolItem> mItems = new List<PoolItem>();

        /// <summary>
        /// Gets or sets the maximum number of pooled blocks that may be in use at once.
        /// </summary>
        public static int MaxPooledBlocks
        {
            get
            {
                lock (mItems)
                {
                    return maxPooledBlocks;
                }
            }
            set
            {
                lock (mItems)
                {
                    // Clamps negatives to 0; the Min with int.MaxValue has no effect on an int.
                    maxPooledBlocks = Math.Max(0, Math.Min(int.MaxValue, value));
                }
            }
        }

        /// <summary>
        /// Gets the number of blocks held by the pool.
        /// </summary>
        public static int PooledBlockCount
        {
            get
            {
                lock (mItems)
                {
                    return pooledBlockCount;
                }
            }
        }

        /// <summary>
        /// Gets the number of pooled blocks currently in use.
        /// </summary>
        public static int UsedBlockCount
        {
            get
            {
                lock (mItems)
                {
                    return usedBlockCount;
                }
            }
        }

        /// <summary>
        /// Gets the number of pooled blocks currently free.
        /// </summary>
        public static int FreeBlockCount
        {
            get
            {
                lock (mItems)
                {
                    return pooledBlockCount - usedBlockCount;
                }
            }
        }

        /// <summary>
        /// Gets the total size in bytes of the blocks held by the pool.
        /// </summary>
        public static int TotalAllocatedBytes
        {
            get
            {
                lock (mItems)
                {
                    return totalAllocatedBytes;
                }
            }
        }

        /// <summary>
        /// Gets or sets the largest block size that is pooled.
        /// </summary>
        public static int MaxAllocation
        {
            // Unlike the counters, the size limits are read and written without the lock.
            get
            {
                return indexMaxAllocMemory;
            }
            set
            {
                indexMaxAllocMemory = value;
            }
        }

        /// <summary>
        /// Gets or sets the smallest block size that is pooled.
        /// </summary>
        public static int MinAllocation
        {
            get
            {
                return indexMinAllocMemory;
            }
            set
            {
                indexMinAllocMemory = value;
            }
        }

        /// <summary>
        /// Allocates unmanaged memory, reusing a free pooled block where possible see <see cref="Marshal.AllocHGlobal(int)"/>
        /// </summary>
        /// <param name="cb"></param>
        /// <returns></returns>
        static public IntPtr DoAllocHGlobal(int cb)
        {
            lock (mItems)
            {
                // With the default cap of 0 nothing is pooled until MaxPooledBlocks is set; the
                // size range is inclusive at both ends.
                if (usedBlockCount < maxPooledBlocks && cb <= indexMaxAllocMemory && cb >= indexMinAllocMemory)
                {
                    // Every held block is in use, so the pool grows by one new block of exactly cb
                    // bytes.
                    if (pooledBlockCount == usedBlockCount)
                    {
                        //allocate a new block and add it to the pool
                        IntPtr newStructPtr = Marshal.AllocHGlobal(cb);
                        mItems.Add(new PoolItem(newStructPtr, cb));
                        pooledBlockCount += 1;
                        usedBlockCount += 1;
                        totalAllocatedMemoryAdd(cb);
                        return newStructPtr;
                    }

                    for (int i = 0; i < pooledBlockCount; i++)
                    {
                        PoolItem row = mItems[i];
                        // First fit, not best fit: a 4096-byte free block serves a 100-byte
                        // request and stays 4096 bytes, so TotalAllocatedBytes counts held size,
                        // not requested size.
                        if (row.IsFree && row.Size >= cb)
                        {
                            row.IsFree = false;
                            usedBlockCount += 1;
                            return row.Pointer;
                        }
                    }

                    // Runs only when every free block is smaller than cb; the first free block is
                    // freed and replaced by one of exactly cb bytes, so the block count stays the
                    // same and the slot is handed out as used.
                    for (int i = 0; i < pooledBlockCount; i++)
                    {
                        PoolItem row = mItems[i];
                        if (row.IsFree)
                        {
                            //replace a free block that is too small with one of the requested size
                            Marshal.FreeHGlobal(row.Pointer);
                            totalAllocatedBytes -= row.Size;
                            // Removing and re-adding moves the new block to the end of the list;
                            // the loop returns at once, so the shifted indexes are never read.
                            mItems.RemoveAt(i);
                            pooledBlockCount -= 1;

                            IntPtr newStructPtr = Marshal.AllocHGlobal(cb);
                            mItems.Add(new PoolItem(newStructPtr, cb));
                            pooledBlockCount += 1;
                            usedBlockCount += 1;
                            totalAllocatedMemoryAdd(cb);

                            return newStructPtr;
                        }
                    }

                    // Reached only when the cap allows another block yet no free block is found,
                    // so the caller gets IntPtr.Zero instead of memory and must check for it.
                    return IntPtr.Zero;
                }
            }
            // Requests outside the Min/Max range, or made once the in-use cap is reached, bypass
            // the pool; DoFreeHGlobal finds no match for them and frees them directly.
            return Marshal.AllocHGlobal(cb);
        }

        /// <summary>
        /// Returns a pooled block to the pool, or releases unpooled memory see <see cref="Marshal.FreeHGlobal(IntPtr)"/>
        /// </summary>
        /// <param name="pStruct"></param>
        static public void DoFreeHGlobal(IntPtr pStruct)
        {
            lock (mItems)
            {
                // A pointer that matches a pooled block is only marked free and kept for reuse;
                // any other pointer is passed to FreeHGlobal.
                for (int i = 0; i < pooledBlockCount; i++)
                {
                    if (mItems[i].Pointer == pStruct)
                    {
                        mItems[i].IsFree = true;
                        usedBlockCount -= 1;
                        return;
                    }
                }
                Marshal.FreeHGlobal(pStruct);
            }
        }

        /// <summary>
        /// Releases all free pooled blocks.
        /// </summary>
        /// <returns>The number of blocks released.</returns>
        static public int DoReleaseFreeHGlobal()
        {
            lock (mItems)
            {
                int released = 0;
                // Walks backwards so RemoveAt does not shift the indexes still to be visited;
                // pooledBlockCount is adjusted once after the loop.
                for (int i = pooledBlockCount - 1; i >= 0; i--)
                {
                    if (mItems[i].IsFree)
                    {
                        Marshal.FreeHGlobal(mItems[i].Pointer);
                        totalAllocatedBytes -= mItems[i].Size;
                        mItems.RemoveAt(i);
                        released += 1;
                    }
                }
                pooledBlockCount -= released;
                return released;
            }
        }

        private static void totalAllocatedMemoryAdd(int cb)
        {
            totalAllocatedBytes += cb;
        }

        /// <summary>
        /// Size is the byte count the block was allocated with, which may exceed the size later
        /// requested for it.
        /// </summary>
        private class PoolItem
        {
            public IntPtr Pointer;
            public int Size;
            public bool IsFree;

            public PoolItem(IntPtr pointer, int size)
            {
                Pointer = pointer;
                Size = size;
                IsFree = false;
            }
        }
    }
}
