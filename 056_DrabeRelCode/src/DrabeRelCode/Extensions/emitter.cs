/*
 * Holds three small internal helpers: a growable list of ints that starts with 16 slots, a binary
 * tree node with a leaf flag and a ushort value, and a class holding two such nodes.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class IntList
    {
        int[] items;

        int count;

        public IntList()
        {
            this.items = new int[16];
        }

        public int Count
        {
            get
            {
                return this.count;
            }
        }

        [IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                return this.items[index];
            }
        }

        /// <summary>
        /// When the array is full, it doubles capacity and copies the stored values across, so the
        /// 17th Add grows 16 slots to 32. It returns the index the value was stored at.
        /// </summary>
        public int Add(int value)
        {
            if (this.count == this.items.Length)
            {
                int[] grown = new int[this.count * 2];
                Array.Copy(this.items, 0, grown, 0, this.count);
                this.items = grown;
            }

            this.items[this.count] = value;
            return this.count++;
        }

        /// <summary>
        /// Copies only the first count values, so later Adds leave the returned array unchanged.
        /// </summary>
        public int[] ToArray()
        {
            int[] result = new int[this.count];
            Array.Copy(this.items, 0, result, 0, this.count);
            return result;
        }
    }

    internal sealed class TreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }

    internal sealed class TreeNodePair
    {
        internal TreeNode First;

        internal TreeNode Second;
    }
}
