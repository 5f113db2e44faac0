namespace DrabeRelCode.Extensions
{
    
    /// <summary>
    /// Pools unmanaged memory blocks so they can be reused between allocations.
    /// </summary>
    internal static class wbbopl
    {
        private
            static        int maxInUse
            ;
        private
            static        int pooledCount
            ;
        private
            static        int inUseCount
            ;
        private
            static        int pooledBytes
            ;
        private
            static        int maxPooledSize
            ;
        private
            static        int minPooledSize
            ;
        private
            static        System.Collections.Generic.List<PoolEntry> pool
            ;

        /// <summary>
        /// The maximum number of pooled blocks in use before allocations bypass the pool.
        /// </summary>
        public static int dsnunv
        {
            // Every counter and the entry list are read and written under the lock on pool.
            get
            {
                lock (pool)
                {
                    return maxInUse
                        ;
                }
            }
            set
            {
                lock (pool)
                {
                    // Clamps the cap to between 0 and the configured limit.
                    maxInUse
                        = System.Math.Max(0, System.Math.Min(wbbqdx.ivdtqr(15), value));
                }
            }
        }

        /// <summary>
        /// The number of blocks held by the pool.
        /// </summary>
        public static int dsnunw
        {
            get
            {
                lock (pool)
                {
                    return pooledCount;

                }
            }
        }

        /// <summary>
        /// The number of pooled blocks in use.
        /// </summary>
        public static int dsnunx
        {
            get
            {
                lock (pool)
                {
                    return inUseCount;
                }
            }
        }

        /// <summary>
        /// The number of pooled blocks that are free.
        /// </summary>
        public static int dsnuny
        {
            get
            {
                lock (pool)
                {
                    return pooledCount - inUseCount;
                }

            }
        }

        /// <summary>
        /// The total number of bytes held by the pool.
        /// </summary>
        public static int dsnunz
        {
            get
            {
                lock (pool)
                {
                    return pooledBytes;
                }
                
            }
        }

        /// <summary>
        /// The largest block size that is pooled.
        /// </summary>
        public static int dsnuoa
        {
            // Read and written without the lock; a change affects only later requests, and
            // existing blocks keep their size.
            get { return maxPooledSize; }
            set { maxPooledSize = value; }
        }

        /// <summary>
        /// The smallest block size that is pooled.
        /// </summary>
        public static int dsnuob
        {
            get { return minPooledSize; }
            set { minPooledSize = value; }
        }

        /// <summary>
        /// Answers an unmanaged memory block to the calling code.
        /// </summary>
        /// <param name="size">The number of bytes required.</param>
        /// <returns>A pointer to the memory block.</returns>
        public static nint hrorfc(int size)
        {
            nint pointer;
            lock (pool)
            {
                // Only requests within the size range and below the in-use cap are pooled;
                // everything else takes the plain allocation below, and hrorfd frees such pointers
                // because it finds no entry for them. A cap of 0 sends every request there.
                if (inUseCount < maxInUse && size <= maxPooledSize && size >= minPooledSize)
                {
                    // Equal counts mean no free entry exists, so the pool grows by one block of
                    // exactly the requested size.
                    if (pooledCount == inUseCount)
                    {
                        pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                        pool.Add(new PoolEntry(pointer, size));
                        pooledCount += 1;
                        inUseCount += 1;
                        pooledBytes
                            += size;
                        return pointer;
                    }

                    // First fit: a free block at least as large is reused as is. A 100-byte
                    // request can get a 256-byte block, and pooledBytes stays unchanged.
                    for (int n = 0; n < pooledCount; n += 1)
                    {
                        PoolEntry entry
                             = pool[n];
                        if (entry.IsFree && entry.Size >= size)
                        {
                            // PoolEntry is a class, so this changes the entry held in the list.
                            entry.IsFree = false;
                            inUseCount += 1;
                            return entry.Pointer;
                        }
                    }

                    // Every free block is too small, so the first free one is replaced by a block
                    // of the requested size. Replacing a 64-byte block for a 100-byte request adds
                    // 36 to pooledBytes.
                    for (int n = 0; n < pooledCount; n += 1)
                    {
                        PoolEntry entry
                             = pool[n];
                        if (entry.IsFree)
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(entry.Pointer);
                            // The return below ends the loop, so the index shift from RemoveAt is
                            // never observed.
                            pool.RemoveAt(n);
                            pooledCount -= 1;
                            pooledBytes -= entry.Size;
                            pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                            pool.Add(new PoolEntry(pointer, size));
                            pooledCount += 1;
                            inUseCount += 1;
                            pooledBytes
                                += size;
                            return pointer;
                        }
                    }
                    // Reached only when the counters disagree with the entries' free flags; the
                    // caller then gets a zero pointer.
                    return System.IntPtr.Zero;
                }

                pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                return pointer;
            }
        }

        /// <summary>
        /// Returns a memory block to the pool, or frees it when the pool does not hold it.
        /// </summary>
        /// <param name="pointer">The pointer to the memory block.</param>
        public static void hrorfd(System.IntPtr pointer)
        {
            lock (pool)
            {
                for (int n = 0; n < pooledCount; n += 1)
                {
                    if (pool[n].Pointer == pointer)
                    {
                        // Pooled blocks stay allocated and are only marked free for reuse.
                        pool[n].IsFree = true;
                        inUseCount -= 1;
                        return;
                    }
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pointer);
            }
        }



        /// <summary>
        /// Frees and removes all pooled blocks that are not in use.
        /// </summary>
        /// <returns>The number of blocks removed.</returns>
        public static int hrorfe()
        {
            int removedCount = default;
            int n;
            lock (pool)
            {
                int removed
                    = 0;
                // Walks backwards so RemoveAt does not shift entries not yet visited.
                n = wbbopl.pooledCount - 1;
                for (; n >= 0; n -= 1)
                {
                    if (pool[n].IsFree)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pool[n].Pointer);
                        pooledBytes
                            -= pool[n].Size;
                        pool.RemoveAt(n);
                        removed += 1;
                    }
                }
                // The count is adjusted once, after the loop that used the old count as its start.
                pooledCount -= removed;
                removedCount = removed;
            }
            return removedCount;
        }

        static
            wbbopl()
        {
            maxInUse
                = wbbqdx.ivdtqr(20);
            pooledCount
                = 0;
            inUseCount
                = 0;
            pooledBytes
                = 0;
            maxPooledSize
                = wbbqdx.ivdtqr(3630);
            minPooledSize
                = wbbqdx.ivdtqr(3631);
            pool
                = new System.Collections.Generic.List<PoolEntry>();
        }


        /// <summary>
        /// Size is the allocated size, which can exceed the size a caller asked for.
        /// </summary>
        private class PoolEntry
        {
            public nint
                Pointer;
            public int
                Size;
            public bool
                IsFree;

            public PoolEntry(nint pointer, int size)
            {
                Pointer
                    = pointer;
                Size
                    = size;
                IsFree
                    = false;
            }
        }
    }
}
