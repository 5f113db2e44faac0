/*
 * Pools unmanaged memory from Marshal.AllocHGlobal so that callers can reuse blocks through
 * Allocate and Free. The block list and the counters for pooled blocks, blocks in use and pooled
 * bytes are shared state, guarded by locking on the block list. Allocate hands out pooled blocks
 * only for requests within the minimum and maximum sizes, and only while the in-use limit has not
 * been reached. Other requests get plain unpooled allocations. Free marks a pooled pointer free
 * for reuse or releases an unpooled one, and GarbageCount releases the free pooled blocks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    internal static class Memory
    {
        /// <summary>
        /// Cap on pooled blocks handed out at once; once it is reached, Allocate falls back to
        /// unpooled memory.
        /// </summary>
        private static int maxBlocksInUse = shyhmb.dpdmfl(20);

        private static int blockCount = 0;

        private static int blocksInUse = 0;

        private static int pooledBytes = 0;

        private static int maximumBlockSize = shyhmb.dpdmfl(3630);

        private static int minimumBlockSize = shyhmb.dpdmfl(3631);

        /// <summary>
        /// Also the lock object for all pool state; blockCount is kept equal to its Count.
        /// </summary>
        private static List<Block> blocks = new List<Block>();

        public static int MaxBlocksInUse
        {
            get
            {
                lock (blocks)
                {
                    return maxBlocksInUse;
                }
            }
            set
            {
                lock (blocks)
                {
                    // Clamps into the range from zero to the limit given by shyhmb.dpdmfl(15);
                    // zero sends every Allocate down the unpooled path.
                    maxBlocksInUse = Math.Max(0, Math.Min(shyhmb.dpdmfl(15), value));
                }
            }
        }

        public static int PooledBlockCount
        {
            get
            {
                lock (blocks)
                {
                    return blockCount;
                }
            }
        }

        public static int BlocksInUse
        {
            get
            {
                lock (blocks)
                {
                    return blocksInUse;
                }
            }
        }

        public static int FreeBlockCount
        {
            get
            {
                lock (blocks)
                {
                    // Pooled blocks marked free, which can be handed out again without a new
                    // allocation.
                    return blockCount - blocksInUse;
                }
            }
        }

        public static int PooledBytes
        {
            get
            {
                lock (blocks)
                {
                    return pooledBytes;
                }
            }
        }

        /// <summary>
        /// Allocate pools a request only when its size lies inclusively between this bound and
        /// MinimumBlockSize.
        /// </summary>
        public static int MaximumBlockSize
        {
            get
            {
                return maximumBlockSize;
            }
            set
            {
                maximumBlockSize = value;
            }
        }

        public static int MinimumBlockSize
        {
            get
            {
                return minimumBlockSize;
            }
            set
            {
                minimumBlockSize = value;
            }
        }

        public static IntPtr Allocate(int amount)
        {
            IntPtr result = IntPtr.Zero;
            lock (blocks)
            {
                int num = blocksInUse;
                int num2 = maxBlocksInUse;
                // Requests that bypass the pool are not recorded, so Free later matches no block
                // and releases them directly.
                if (num >= num2 || amount > maximumBlockSize || amount < minimumBlockSize)
                {
                    result = Marshal.AllocHGlobal(amount);
                    return result;
                }
                // Every pooled block is taken, so the pool grows by a block of exactly the
                // requested size.
                if (blockCount == blocksInUse)
                {
                    IntPtr intPtr = Marshal.AllocHGlobal(amount);
                    pooledBytes += amount;
                    blocks.Add(new Block(intPtr, amount));
                    blocksInUse += 1;
                    blockCount += 1;
                    result = intPtr;
                    return result;
                }
                // First fit: a request for 100 bytes may reuse a free 256-byte block, and that
                // block keeps Size 256.
                for (int i = 0; i < blockCount; i += 1)
                {
                    Block block = blocks[i];
                    if (block.IsFree && block.Size >= amount)
                    {
                        block.IsFree = false;
                        blocksInUse += 1;
                        result = block.Pointer;
                        return result;
                    }
                }
                // No free block is large enough, so the first free one is released and replaced by
                // a new block of the requested size, appended at the end; the count of pooled
                // blocks ends unchanged.
                for (int i = 0; i < blockCount; i += 1)
                {
                    Block block = blocks[i];
                    if (block.IsFree)
                    {
                        Marshal.FreeHGlobal(block.Pointer);
                        pooledBytes -= block.Size;
                        blocks.RemoveAt(i);
                        blockCount -= 1;
                        IntPtr intPtr = Marshal.AllocHGlobal(amount);
                        pooledBytes += amount;
                        blocks.Add(new Block(intPtr, amount));
                        blockCount += 1;
                        blocksInUse += 1;
                        result = intPtr;
                        return result;
                    }
                }
                result = IntPtr.Zero;
            }
            return result;
        }

        public static void Free(IntPtr ptr)
        {
            lock (blocks)
            {
                for (int i = 0; i < blockCount; i += 1)
                {
                    // Matches only the exact start address that Allocate returned.
                    if (blocks[i].Pointer == ptr)
                    {
                        blocks[i].IsFree = true;
                        blocksInUse -= 1;
                        return;
                    }
                }
                // A pointer that matches no pooled block is treated as an unpooled allocation and
                // released at once.
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static int GarbageCount()
        {
            int num = 0;
            int result;
            lock (blocks)
            {
                // Walks backward so that RemoveAt does not shift indices still to be visited.
                for (int num2 = blockCount - 1; num2 >= 0; num2 -= 1)
                {
                    if (blocks[num2].IsFree)
                    {
                        Marshal.FreeHGlobal(blocks[num2].Pointer);
                        pooledBytes -= blocks[num2].Size;
                        blocks.RemoveAt(num2);
                        num += 1;
                    }
                }
                // Adjusted once after the loop, because the loop bound was taken from the old
                // count.
                blockCount -= num;
                // Returns how many blocks were released; blocksInUse stays as it was because only
                // free blocks are removed.
                result = num;
            }
            return result;
        }

        /// <summary>
        /// Size is the allocated size, which may exceed what a later reuser asked for.
        /// </summary>
        private class Block
        {
            public IntPtr Pointer;

            public int Size;

            public bool IsFree;

            public Block(IntPtr pointer, int size)
            {
                Pointer = pointer;
                Size = size;
                // A new block starts in use because Allocate hands it out immediately.
                IsFree = false;
            }
        }
    }
}
