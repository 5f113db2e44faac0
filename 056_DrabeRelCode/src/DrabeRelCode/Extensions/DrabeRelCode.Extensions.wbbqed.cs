/*
 * A growable int list that appends values into an array and doubles its capacity when full.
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

		public int this[int index] => items[index];

		public IntList()
		{
			items = new int[16];
		}

		public int Add(int value)
		{
			if (count == items.Length)
			{
				// When full, capacity doubles: 16 becomes 32, then 64.
				int[] array = new int[count * 2];
				Array.Copy(items, 0, array, 0, count);
				items = array;
			}
			items[count] = value;
			// Returns the new item's index, then increments count.
			return count++;
		}

		public int[] ToArray()
		{
			int[] array = new int[count];
			Array.Copy(items, 0, array, 0, count);
			return array;
		}
	}
}
