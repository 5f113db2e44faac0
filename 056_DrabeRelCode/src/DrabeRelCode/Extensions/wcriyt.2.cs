/*
 * Rearranges the bytes inside short, int, long, ulong and double values, either one value by ref
 * or in place across an array. Each routine splits a value into a small byte buffer using casts
 * and shifts, exchanges pairs of buffer slots, then rebuilds the value by masking each slot and
 * shifting it back. Slot positions, shift counts and the mask all come from wcrmye.sqfrgc. Array
 * overloads without an offset delegate to the offset overloads, starting at the position sqfrgc(3)
 * returns, and adepqb picks a scalar routine by width; no state is kept between calls.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcriyt : IDisposable
	{
		/// <summary>
		/// Splits value into two buffer slots with a cast and a shift, exchanges those slots, then
		/// rebuilds value from the masked slots and writes it back through the ref argument.
		/// </summary>
		public static void adeppy(ref short value)
		{
			byte b;
			byte[] array = new byte[wcrmye.sqfrgc(9)];
			array[wcrmye.sqfrgc(3)] = (byte)value;
			array[wcrmye.sqfrgc(2)] = (byte)(value >> wcrmye.sqfrgc(4));
			b = array[wcrmye.sqfrgc(2)];
			array[wcrmye.sqfrgc(2)] = array[wcrmye.sqfrgc(3)];
			array[wcrmye.sqfrgc(3)] = b;
			// The first slot is stored and the shifted second slot is added to it; the cast to
			// short keeps only the low 16 bits of the sum.
			value = (short)(array[wcrmye.sqfrgc(3)] & wcrmye.sqfrgc(27));
			value = (short)(value + (short)((array[wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(4)));
		}
		/// <summary>
		/// Same split, exchange and rebuild as adeppy, widened to eight shifted slots and four slot
		/// exchanges; it is private and is reached through adepqb.
		/// </summary>
		private static void adepqa(ref ulong value)
		{
			byte b;
			byte[] array = new byte[wcrmye.sqfrgc(4)];
			array[wcrmye.sqfrgc(3)] = (byte)value;
			array[wcrmye.sqfrgc(2)] = (byte)(value >> wcrmye.sqfrgc(4));
			array[wcrmye.sqfrgc(9)] = (byte)(value >> wcrmye.sqfrgc(74));
			array[wcrmye.sqfrgc(10)] = (byte)(value >> wcrmye.sqfrgc(75));
			array[wcrmye.sqfrgc(20)] = (byte)(value >> wcrmye.sqfrgc(103));
			array[wcrmye.sqfrgc(29)] = (byte)(value >> wcrmye.sqfrgc(31));
			array[wcrmye.sqfrgc(72)] = (byte)(value >> wcrmye.sqfrgc(73));
			array[wcrmye.sqfrgc(47)] = (byte)(value >> wcrmye.sqfrgc(120));
			b = array[wcrmye.sqfrgc(47)];
			array[wcrmye.sqfrgc(47)] = array[wcrmye.sqfrgc(3)];
			array[wcrmye.sqfrgc(3)] = b;
			b = array[wcrmye.sqfrgc(72)];
			array[wcrmye.sqfrgc(72)] = array[wcrmye.sqfrgc(2)];
			array[wcrmye.sqfrgc(2)] = b;
			b = array[wcrmye.sqfrgc(29)];
			array[wcrmye.sqfrgc(29)] = array[wcrmye.sqfrgc(9)];
			array[wcrmye.sqfrgc(9)] = b;
			b = array[wcrmye.sqfrgc(10)];
			array[wcrmye.sqfrgc(10)] = array[wcrmye.sqfrgc(20)];
			array[wcrmye.sqfrgc(20)] = b;
			value = array[wcrmye.sqfrgc(3)] & (ulong)wcrmye.sqfrgc(27);
			value = value + ((ulong)(array[wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(4));
			value = value + ((ulong)(array[wcrmye.sqfrgc(9)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(74));
			value = value + ((ulong)(array[wcrmye.sqfrgc(20)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(103));
			value = value + ((ulong)(array[wcrmye.sqfrgc(10)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(75));
			value = value + ((ulong)(array[wcrmye.sqfrgc(29)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(31));
			value = value + ((ulong)(array[wcrmye.sqfrgc(72)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(73));
			value = value + ((ulong)(array[wcrmye.sqfrgc(47)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(120));
		}
		/// <summary>
		/// Chooses a routine by width: is64Bit takes precedence over is16Bit, and when neither is
		/// set the value is handled as a 32-bit int by adeppz.
		/// </summary>
		private static void adepqb(ref ulong value, bool is64Bit, bool is16Bit)
		{
			if (is64Bit)
			{
				adepqa(ref value);
				return;
			}
			if (is16Bit)
			{
				// The cast keeps only the low 16 bits of value, and casting a negative short back
				// to ulong sign-extends it, so the upper bits become ones.
				short shortValue = (short)value;
				adeppy(ref shortValue);
				value = (ulong)shortValue;
				return;
			}
			// The same truncation applies here at 32 bits, and a negative int is sign-extended on
			// the way back.
			int intValue = (int)value;
			adeppz(ref intValue);
			value = (ulong)intValue;
		}
		/// <summary>
		/// Works on the bytes from BitConverter.GetBytes by reading them as ints, passing the int
		/// array to adepqh, and copying the ints back into the buffer before rebuilding the double.
		/// </summary>
		public static void adepqc(ref double value)
		{
			int swap;
			byte[] array = BitConverter.GetBytes(value);
			int[] halves = new int[wcrmye.sqfrgc(9)];
			halves[wcrmye.sqfrgc(3)] = BitConverter.ToInt32(array, wcrmye.sqfrgc(3));
			// The int read at byte offset sqfrgc(3) is moved into slot sqfrgc(2) before slot
			// sqfrgc(3) is refilled from byte offset sqfrgc(10), so both ints are stored before
			// adepqh runs.
			swap = halves[wcrmye.sqfrgc(3)];
			halves[wcrmye.sqfrgc(3)] = halves[wcrmye.sqfrgc(2)];
			halves[wcrmye.sqfrgc(2)] = swap;
			halves[wcrmye.sqfrgc(3)] = BitConverter.ToInt32(array, wcrmye.sqfrgc(10));
			adepqh(halves, wcrmye.sqfrgc(9));
			Buffer.BlockCopy(BitConverter.GetBytes(halves[wcrmye.sqfrgc(3)]), wcrmye.sqfrgc(3), array, wcrmye.sqfrgc(3), wcrmye.sqfrgc(10));
			Buffer.BlockCopy(BitConverter.GetBytes(halves[wcrmye.sqfrgc(2)]), wcrmye.sqfrgc(3), array, wcrmye.sqfrgc(10), wcrmye.sqfrgc(10));
			value = BitConverter.ToDouble(array, wcrmye.sqfrgc(3));
		}
		/// <summary>
		/// Processes count elements, starting at the position sqfrgc(3) returns.
		/// </summary>
		public static void adepqd(short[] values, int count)
		{
			adepqe(values, wcrmye.sqfrgc(3), count);
		}
		/// <summary>
		/// Applies the adeppy exchange to each element in place. i counts the elements handled
		/// while offset moves in step with it, so a count of zero or less leaves the array
		/// unchanged.
		/// </summary>
		public static void adepqe(short[] values, int offset, int count)
		{
			byte b;
			byte[] array = new byte[wcrmye.sqfrgc(9)];
			int i = wcrmye.sqfrgc(3);
			while (i < count)
			{
				// Reading past the end of values throws IndexOutOfRangeException, so every
				// position the loop visits from offset must lie inside the array.
				array[wcrmye.sqfrgc(3)] = (byte)values[offset];
				array[wcrmye.sqfrgc(2)] = (byte)(values[offset] >> wcrmye.sqfrgc(4));
				b = array[wcrmye.sqfrgc(2)];
				array[wcrmye.sqfrgc(2)] = array[wcrmye.sqfrgc(3)];
				array[wcrmye.sqfrgc(3)] = b;
				values[offset] = (short)(array[wcrmye.sqfrgc(3)] & wcrmye.sqfrgc(27));
				values[offset] += (short)((array[wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(4));
				i += wcrmye.sqfrgc(2);
				offset += wcrmye.sqfrgc(2);
			}
		}
		/// <summary>
		/// Passes byte arrays to the offset overload adepqg.
		/// </summary>
		public static void adepqf(byte[] values, int count)
		{
			adepqg(values, wcrmye.sqfrgc(3), count);
		}
		/// <summary>
		/// Passes int arrays to adepqj.
		/// </summary>
		public static void adepqh(int[] values, int count)
		{
			adepqj(values, wcrmye.sqfrgc(3), count);
		}
		/// <summary>
		/// Passes long arrays to adepqk.
		/// </summary>
		public static void adepqi(long[] values, int count)
		{
			adepqk(values, wcrmye.sqfrgc(3), count);
		}
		/// <summary>
		/// Splits each int into four slots, makes two exchanges, and rebuilds the element in place,
		/// looping the same way as adepqe.
		/// </summary>
		public static void adepqj(int[] values, int offset, int count)
		{
			byte b;
			byte[] array = new byte[wcrmye.sqfrgc(10)];
			int i = wcrmye.sqfrgc(3);
			while (i < count)
			{
				array[wcrmye.sqfrgc(3)] = (byte)values[offset];
				array[wcrmye.sqfrgc(2)] = (byte)(values[offset] >> wcrmye.sqfrgc(4));
				array[wcrmye.sqfrgc(9)] = (byte)(values[offset] >> wcrmye.sqfrgc(74));
				array[wcrmye.sqfrgc(20)] = (byte)(values[offset] >> wcrmye.sqfrgc(103));
				b = array[wcrmye.sqfrgc(20)];
				array[wcrmye.sqfrgc(20)] = array[wcrmye.sqfrgc(3)];
				array[wcrmye.sqfrgc(3)] = b;
				b = array[wcrmye.sqfrgc(9)];
				array[wcrmye.sqfrgc(9)] = array[wcrmye.sqfrgc(2)];
				array[wcrmye.sqfrgc(2)] = b;
				values[offset] = array[wcrmye.sqfrgc(3)] & wcrmye.sqfrgc(27);
				values[offset] += (array[wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(4);
				values[offset] += (array[wcrmye.sqfrgc(9)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(74);
				// The last slot is added without the mask before it is shifted.
				values[offset] += array[wcrmye.sqfrgc(20)] << wcrmye.sqfrgc(103);
				i += wcrmye.sqfrgc(2);
				offset += wcrmye.sqfrgc(2);
			}
		}
		/// <summary>
		/// Eight-slot version of adepqj for longs, using the same four exchanges as adepqa.
		/// </summary>
		public static void adepqk(long[] values, int offset, int count)
		{
			byte b;
			byte[] array = new byte[wcrmye.sqfrgc(4)];
			int i = wcrmye.sqfrgc(3);
			while (i < count)
			{
				array[wcrmye.sqfrgc(3)] = (byte)values[offset];
				array[wcrmye.sqfrgc(2)] = (byte)(values[offset] >> wcrmye.sqfrgc(4));
				array[wcrmye.sqfrgc(9)] = (byte)(values[offset] >> wcrmye.sqfrgc(74));
				array[wcrmye.sqfrgc(20)] = (byte)(values[offset] >> wcrmye.sqfrgc(103));
				array[wcrmye.sqfrgc(10)] = (byte)(values[offset] >> wcrmye.sqfrgc(75));
				array[wcrmye.sqfrgc(29)] = (byte)(values[offset] >> wcrmye.sqfrgc(31));
				array[wcrmye.sqfrgc(72)] = (byte)(values[offset] >> wcrmye.sqfrgc(73));
				array[wcrmye.sqfrgc(47)] = (byte)(values[offset] >> wcrmye.sqfrgc(120));
				b = array[wcrmye.sqfrgc(47)];
				array[wcrmye.sqfrgc(47)] = array[wcrmye.sqfrgc(3)];
				array[wcrmye.sqfrgc(3)] = b;
				b = array[wcrmye.sqfrgc(72)];
				array[wcrmye.sqfrgc(72)] = array[wcrmye.sqfrgc(2)];
				array[wcrmye.sqfrgc(2)] = b;
				b = array[wcrmye.sqfrgc(29)];
				array[wcrmye.sqfrgc(29)] = array[wcrmye.sqfrgc(9)];
				array[wcrmye.sqfrgc(9)] = b;
				b = array[wcrmye.sqfrgc(10)];
				array[wcrmye.sqfrgc(10)] = array[wcrmye.sqfrgc(20)];
				array[wcrmye.sqfrgc(20)] = b;
				// Each slot is cast to long before it is shifted, so the shift uses 64-bit
				// arithmetic; shifted as an int, C# would mask the shift count to five bits.
				values[offset] = array[wcrmye.sqfrgc(3)] & wcrmye.sqfrgc(27);
				values[offset] += (long)(array[wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(4);
				values[offset] += (long)(array[wcrmye.sqfrgc(9)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(74);
				values[offset] += (long)(array[wcrmye.sqfrgc(20)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(103);
				values[offset] += (long)(array[wcrmye.sqfrgc(10)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(75);
				values[offset] += (long)(array[wcrmye.sqfrgc(29)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(31);
				values[offset] += (long)(array[wcrmye.sqfrgc(72)] & wcrmye.sqfrgc(27)) << wcrmye.sqfrgc(73);
				values[offset] += (long)array[wcrmye.sqfrgc(47)] << wcrmye.sqfrgc(120);
				i += wcrmye.sqfrgc(2);
				offset += wcrmye.sqfrgc(2);
			}
		}
		/// <summary>
		/// Passes double arrays to adepqm, starting at the position sqfrgc(3) returns.
		/// </summary>
		public static void adepql(double[] values, int count)
		{
			adepqm(values, wcrmye.sqfrgc(3), count);
		}
	}
}
