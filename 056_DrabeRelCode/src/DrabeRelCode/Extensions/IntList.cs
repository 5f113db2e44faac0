/*
 * An append-only growable list of ints. Add writes into a backing array that starts with 16 slots
 * and doubles when it is full, and ToArray copies out only the filled part.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class IntList
    {
        private int[] items;
        private int count;

        public int Count
        {
            get
            {
                return count;
            }
        }

        public int this[int index]
        {
            get
            {
                return items[index];
            }
        }

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] destinationArray = new int[count * 2];
                Array.Copy(items, 0, destinationArray, 0, count);
                items = destinationArray;
            }
            items[count] = value;
            // Returns the index the value was stored at and then advances count, so the first Add
            // returns 0.
            return count++;
        }

        public int[] ToArray()
        {
            int[] destinationArray = new int[count];
            Array.Copy(items, 0, destinationArray, 0, count);
            return destinationArray;
        }
    }
}
