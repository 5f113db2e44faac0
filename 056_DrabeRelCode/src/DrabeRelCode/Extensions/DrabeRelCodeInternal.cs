/*
 * Holds two internal helpers: a notifier whose event subscriptions are updated without locks and
 * which carries four integers, and a generic store that gets a jagged array from a caller-supplied
 * allocator and hands out runs of its rows. The store checks each requested run against its row
 * count; past the end it calls its owner, or throws if no owner is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Type = System.Type;
using SysException = System.Exception;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class ChangeNotifier
    {
        public event EventHandler Changed
        {
            add
            {
                EventHandler current;
                EventHandler initialValue;
                // Read the current delegate, build the combined one, and publish it only if no
                // other thread replaced the field in between; otherwise retry with the newer
                // value.
                do
                {
                    initialValue = changedHandler;
                    current = (EventHandler)Delegate.Combine(initialValue, value);
                }
                while (Interlocked.CompareExchange(ref changedHandler, current, initialValue) != initialValue);
            }
            remove
            {
                EventHandler current;
                EventHandler initialValue;
                // Same retry loop as add, so concurrent add and remove calls cannot lose each
                // other's changes.
                do
                {
                    initialValue = changedHandler;
                    current = (EventHandler)Delegate.Remove(initialValue, value);
                }
                while (Interlocked.CompareExchange(ref changedHandler, current, initialValue) != initialValue);
            }
        }

        // Methods
        public void RaiseChanged()
        {
            // Reading the field once into a local means a concurrent unsubscribe cannot null it
            // between the check and the call.
            EventHandler handler = this.changedHandler;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public int First
        {
            get
            {
                return this.first;
            }
            set
            {
                this.first = value;
            }
        }

        public int Second
        {
            get
            {
                return this.second;
            }
            set
            {
                this.second = value;
            }
        }

        public int Third
        {
            get
            {
                return this.third;
            }
            set
            {
                this.third = value;
            }
        }

        public int Fourth
        {
            get
            {
                return this.fourth;
            }
            set
            {
                this.fourth = value;
            }
        }
        /// <summary>
        /// Setting these through the properties does not raise Changed.
        /// </summary>
        private int first;
        private int second;
        private int third;
        private int fourth;
        private EventHandler changedHandler;
    }

    internal sealed class JaggedBlockStore<T>
    {
        // Methods
        internal JaggedBlockStore(int length2, int length1, BlockAllocator resolve)
        {
            this.owner = null;
            // The allocator decides the shape, and the store keeps the array it returns.
            this.blocks = resolve(length2, length1);
        }

        // Nested Types
        internal delegate T[][] BlockAllocator(int length2, int length1);

        // Properties
        public kysylg Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        public T[][] GetBlocks(int begin, int count)
        {
            // For 4 rows, begin 3 with count 2 gives 5, which exceeds 4 and takes this branch.
            if ((((begin + count) > this.blocks.Length)))
            {
                if (this.owner != null)
                {
                    this.owner.hkpcyz(kysylm.Snapshot);
                }
                else
                {
                    throw new InvalidOperationException("Snapshot before Write?");
                }
            }
            // Only row references are copied, so callers share the inner arrays with the store;
            // begin 1, count 2 returns rows 1 and 2.
            T[][] px = new T[count][];
            for (int i = ((0)); ((i < count)); i += ((1)))
            {
                px[i] = this.blocks[((begin + i))];
            }
            return px;
        }

        // Fields
        private kysylg owner;
        private T[][] blocks;
    }
}
