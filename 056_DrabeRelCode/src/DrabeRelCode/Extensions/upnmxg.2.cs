/*
 * Rearranges the bytes of integer and floating-point values in place, for single values passed by
 * ref and for runs of array elements. Each routine splits a value into a scratch byte array, using
 * shift amounts and slot indices from upnrho.qvqupb, and exchanges slots pairwise: the slot filled
 * first with the one filled last, the second with the next-to-last. It then masks and shifts the
 * slots back into one value. tsotlz picks the 16-, 32- or 64-bit single-value routine from two
 * flags, and the count-only array methods forward to their offset overloads. tsotmk runs the
 * int-array routine over the raw bytes of doubles, then exchanges adjacent words.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class upnmxg : IDisposable
	{
		/// <summary>
		/// Splits value into two byte slots, exchanges them and rebuilds a short from the masked
		/// slots, overwriting the caller's variable.
		/// </summary>
		public static void tsotlw(ref short value)
		{
			byte tmp;
			byte[] bytes = new byte[upnrho.qvqupb(9)];
			bytes[upnrho.qvqupb(3)] = (byte)value;
			bytes[upnrho.qvqupb(2)] = (byte)(value >> upnrho.qvqupb(4));
			tmp = bytes[upnrho.qvqupb(2)];
			bytes[upnrho.qvqupb(2)] = bytes[upnrho.qvqupb(3)];
			bytes[upnrho.qvqupb(3)] = tmp;
			value = (short)(bytes[upnrho.qvqupb(3)] & upnrho.qvqupb(27));
			value = (short)(value + (short)((bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4)));
		}

		/// <summary>
		/// Four-slot form of tsotlw for int: the first and last filled slots trade places, then the
		/// two middle ones.
		/// </summary>
		public static void tsotlx(ref int value)
		{
			byte tmp;
			byte[] bytes = new byte[upnrho.qvqupb(10)];
			bytes[upnrho.qvqupb(3)] = (byte)value;
			bytes[upnrho.qvqupb(2)] = (byte)(value >> upnrho.qvqupb(4));
			bytes[upnrho.qvqupb(9)] = (byte)(value >> upnrho.qvqupb(74));
			bytes[upnrho.qvqupb(20)] = (byte)(value >> upnrho.qvqupb(104));
			tmp = bytes[upnrho.qvqupb(20)];
			bytes[upnrho.qvqupb(20)] = bytes[upnrho.qvqupb(3)];
			bytes[upnrho.qvqupb(3)] = tmp;
			tmp = bytes[upnrho.qvqupb(9)];
			bytes[upnrho.qvqupb(9)] = bytes[upnrho.qvqupb(2)];
			bytes[upnrho.qvqupb(2)] = tmp;
			// Reassembly starts from a fresh value, so the input's bits reach the result only
			// through the exchanged slots.
			value = bytes[upnrho.qvqupb(3)] & upnrho.qvqupb(27);
			value = value + ((bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4));
			value = value + ((bytes[upnrho.qvqupb(9)] & upnrho.qvqupb(27)) << upnrho.qvqupb(74));
			value = value + (bytes[upnrho.qvqupb(20)] << upnrho.qvqupb(104));
		}

		/// <summary>
		/// Eight-slot form for ulong; in this file it is reached through tsotlz.
		/// </summary>
		private static void tsotly(ref ulong value)
		{
			byte tmp;
			byte[] bytes = new byte[upnrho.qvqupb(4)];
			bytes[upnrho.qvqupb(3)] = (byte)value;
			bytes[upnrho.qvqupb(2)] = (byte)(value >> upnrho.qvqupb(4));
			bytes[upnrho.qvqupb(9)] = (byte)(value >> upnrho.qvqupb(74));
			bytes[upnrho.qvqupb(20)] = (byte)(value >> upnrho.qvqupb(104));
			bytes[upnrho.qvqupb(10)] = (byte)(value >> upnrho.qvqupb(75));
			bytes[upnrho.qvqupb(29)] = (byte)(value >> upnrho.qvqupb(31));
			bytes[upnrho.qvqupb(73)] = (byte)(value >> upnrho.qvqupb(34));
			bytes[upnrho.qvqupb(48)] = (byte)(value >> upnrho.qvqupb(158));
			// The four exchanges pair each slot with its mirror in fill order: last with first,
			// seventh with second, sixth with third, fifth with fourth.
			tmp = bytes[upnrho.qvqupb(48)];
			bytes[upnrho.qvqupb(48)] = bytes[upnrho.qvqupb(3)];
			bytes[upnrho.qvqupb(3)] = tmp;
			tmp = bytes[upnrho.qvqupb(73)];
			bytes[upnrho.qvqupb(73)] = bytes[upnrho.qvqupb(2)];
			bytes[upnrho.qvqupb(2)] = tmp;
			tmp = bytes[upnrho.qvqupb(29)];
			bytes[upnrho.qvqupb(29)] = bytes[upnrho.qvqupb(9)];
			bytes[upnrho.qvqupb(9)] = tmp;
			tmp = bytes[upnrho.qvqupb(10)];
			bytes[upnrho.qvqupb(10)] = bytes[upnrho.qvqupb(20)];
			bytes[upnrho.qvqupb(20)] = tmp;
			value = bytes[upnrho.qvqupb(3)] & (ulong)upnrho.qvqupb(27);
			value = value + ((ulong)(bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4));
			value = value + ((ulong)(bytes[upnrho.qvqupb(9)] & upnrho.qvqupb(27)) << upnrho.qvqupb(74));
			value = value + ((ulong)(bytes[upnrho.qvqupb(20)] & upnrho.qvqupb(27)) << upnrho.qvqupb(104));
			value = value + ((ulong)(bytes[upnrho.qvqupb(10)] & upnrho.qvqupb(27)) << upnrho.qvqupb(75));
			value = value + ((ulong)(bytes[upnrho.qvqupb(29)] & upnrho.qvqupb(27)) << upnrho.qvqupb(31));
			value = value + ((ulong)(bytes[upnrho.qvqupb(73)] & upnrho.qvqupb(27)) << upnrho.qvqupb(34));
			value = value + ((ulong)(bytes[upnrho.qvqupb(48)] & upnrho.qvqupb(27)) << upnrho.qvqupb(158));
		}

		/// <summary>
		/// is64Bit is tested first, so it wins when both flags are set, and the int routine runs
		/// when neither is.
		/// </summary>
		private static void tsotlz(ref ulong value, bool is64Bit, bool is16Bit)
		{
			if (is64Bit)
			{
				tsotly(ref value);
				return;
			}
			if (is16Bit)
			{
				// Only the low 16 bits of value enter the routine; converting the short result
				// back to ulong sign-extends it, so a negative short yields a value with all upper
				// bits set.
				short shortValue = (short)value;
				tsotlw(ref shortValue);
				value = (ulong)shortValue;
				return;
			}
			// The same truncation and sign extension apply here at 32 bits.
			int intValue = (int)value;
			tsotlx(ref intValue);
			value = (ulong)intValue;
		}

		/// <summary>
		/// Count-only overload that starts at the offset given by upnrho.qvqupb(3).
		/// </summary>
		public static void tsotmb(short[] values, int count)
		{
			upnmxg.tsotmc(values, upnrho.qvqupb(3), count);
		}

		/// <summary>
		/// Applies the tsotlw exchange to each element in place. i and offset advance together, so
		/// count sets how many steps run rather than a last index, and a run that passes the
		/// array's end throws IndexOutOfRangeException.
		/// </summary>
		public static void tsotmc(short[] values, int offset, int count)
		{
			// One scratch buffer is reused for every element, because each element is fully
			// rebuilt before the next is read.
			byte tmp = 0;
			byte[] bytes = new byte[upnrho.qvqupb(9)];
			int i = upnrho.qvqupb(3);
			while (i < count)
			{
				bytes[upnrho.qvqupb(3)] = (byte)values[offset];
				bytes[upnrho.qvqupb(2)] = (byte)(values[offset] >> upnrho.qvqupb(4));
				tmp = bytes[upnrho.qvqupb(2)];
				bytes[upnrho.qvqupb(2)] = bytes[upnrho.qvqupb(3)];
				bytes[upnrho.qvqupb(3)] = tmp;
				values[offset] = (short)(bytes[upnrho.qvqupb(3)] & upnrho.qvqupb(27));
				values[offset] += (short)((bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4));
				i += upnrho.qvqupb(2);
				offset += upnrho.qvqupb(2);
			}
		}

		/// <summary>
		/// Forwards to tsotme with the same starting offset constant as the other count-only
		/// overloads.
		/// </summary>
		public static void tsotmd(byte[] values, int count)
		{
			upnmxg.tsotme(values, upnrho.qvqupb(3), count);
		}

		public static void tsotmf(int[] values, int count)
		{
			upnmxg.tsotmh(values, upnrho.qvqupb(3), count);
		}

		public static void tsotmg(long[] values, int count)
		{
			upnmxg.tsotmi(values, upnrho.qvqupb(3), count);
		}

		/// <summary>
		/// In-place int-array form of tsotlx; each element is split and overwritten before offset
		/// moves on, and elements outside the run are not touched.
		/// </summary>
		public static void tsotmh(int[] values, int offset, int count)
		{
			byte tmp = 0;
			byte[] bytes = new byte[upnrho.qvqupb(10)];
			int i = upnrho.qvqupb(3);
			while (i < count)
			{
				bytes[upnrho.qvqupb(3)] = (byte)values[offset];
				bytes[upnrho.qvqupb(2)] = (byte)(values[offset] >> upnrho.qvqupb(4));
				bytes[upnrho.qvqupb(9)] = (byte)(values[offset] >> upnrho.qvqupb(74));
				bytes[upnrho.qvqupb(20)] = (byte)(values[offset] >> upnrho.qvqupb(104));
				tmp = bytes[upnrho.qvqupb(20)];
				bytes[upnrho.qvqupb(20)] = bytes[upnrho.qvqupb(3)];
				bytes[upnrho.qvqupb(3)] = tmp;
				tmp = bytes[upnrho.qvqupb(9)];
				bytes[upnrho.qvqupb(9)] = bytes[upnrho.qvqupb(2)];
				bytes[upnrho.qvqupb(2)] = tmp;
				values[offset] = bytes[upnrho.qvqupb(3)] & upnrho.qvqupb(27);
				values[offset] += (bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4);
				values[offset] += (bytes[upnrho.qvqupb(9)] & upnrho.qvqupb(27)) << upnrho.qvqupb(74);
				values[offset] += bytes[upnrho.qvqupb(20)] << upnrho.qvqupb(104);
				i += upnrho.qvqupb(2);
				offset += upnrho.qvqupb(2);
			}
		}

		/// <summary>
		/// In-place long-array form of tsotly, using the same slot pairing.
		/// </summary>
		public static void tsotmi(long[] values, int offset, int count)
		{
			byte tmp = 0;
			byte[] bytes = new byte[upnrho.qvqupb(4)];
			int i = upnrho.qvqupb(3);
			while (i < count)
			{
				bytes[upnrho.qvqupb(3)] = (byte)values[offset];
				bytes[upnrho.qvqupb(2)] = (byte)(values[offset] >> upnrho.qvqupb(4));
				bytes[upnrho.qvqupb(9)] = (byte)(values[offset] >> upnrho.qvqupb(74));
				bytes[upnrho.qvqupb(20)] = (byte)(values[offset] >> upnrho.qvqupb(104));
				bytes[upnrho.qvqupb(10)] = (byte)(values[offset] >> upnrho.qvqupb(75));
				bytes[upnrho.qvqupb(29)] = (byte)(values[offset] >> upnrho.qvqupb(31));
				bytes[upnrho.qvqupb(73)] = (byte)(values[offset] >> upnrho.qvqupb(34));
				bytes[upnrho.qvqupb(48)] = (byte)(values[offset] >> upnrho.qvqupb(158));
				tmp = bytes[upnrho.qvqupb(48)];
				bytes[upnrho.qvqupb(48)] = bytes[upnrho.qvqupb(3)];
				bytes[upnrho.qvqupb(3)] = tmp;
				tmp = bytes[upnrho.qvqupb(73)];
				bytes[upnrho.qvqupb(73)] = bytes[upnrho.qvqupb(2)];
				bytes[upnrho.qvqupb(2)] = tmp;
				tmp = bytes[upnrho.qvqupb(29)];
				bytes[upnrho.qvqupb(29)] = bytes[upnrho.qvqupb(9)];
				bytes[upnrho.qvqupb(9)] = tmp;
				tmp = bytes[upnrho.qvqupb(10)];
				bytes[upnrho.qvqupb(10)] = bytes[upnrho.qvqupb(20)];
				bytes[upnrho.qvqupb(20)] = tmp;
				values[offset] = bytes[upnrho.qvqupb(3)] & upnrho.qvqupb(27);
				values[offset] += (bytes[upnrho.qvqupb(2)] & upnrho.qvqupb(27)) << upnrho.qvqupb(4);
				values[offset] += (bytes[upnrho.qvqupb(9)] & upnrho.qvqupb(27)) << upnrho.qvqupb(74);
				// From here on, the masked byte is widened to long before shifting, so the shift
				// acts on 64 bits; an int shift would use only the low five bits of its count.
				values[offset] += (long)(bytes[upnrho.qvqupb(20)] & upnrho.qvqupb(27)) << upnrho.qvqupb(104);
				values[offset] += (long)(bytes[upnrho.qvqupb(10)] & upnrho.qvqupb(27)) << upnrho.qvqupb(75);
				values[offset] += (long)(bytes[upnrho.qvqupb(29)] & upnrho.qvqupb(27)) << upnrho.qvqupb(31);
				values[offset] += (long)(bytes[upnrho.qvqupb(73)] & upnrho.qvqupb(27)) << upnrho.qvqupb(34);
				values[offset] += (long)bytes[upnrho.qvqupb(48)] << upnrho.qvqupb(158);
				i += upnrho.qvqupb(2);
				offset += upnrho.qvqupb(2);
			}
		}

		public static void tsotmj(double[] values, int count)
		{
			upnmxg.tsotmk(values, upnrho.qvqupb(3), count);
		}

		/// <summary>
		/// Reinterprets a run of doubles as ints, applies the int exchange to every word, then
		/// swaps words within adjacent pairs before copying the words back.
		/// </summary>
		public static void tsotmk(double[] values, int offset, int count)
		{
			int index;
			// Buffer.BlockCopy measures offsets and lengths in bytes, so offset is scaled from
			// elements to bytes, and the word array's length is derived from count.
			int[] words = new int[count * upnrho.qvqupb(4) / upnrho.qvqupb(10)];
			System.Buffer.BlockCopy(values, offset * upnrho.qvqupb(4), words, upnrho.qvqupb(3), words.Length * upnrho.qvqupb(10));
			// Every word gets the int byte exchange before the pair swaps below.
			upnmxg.tsotmf(words, words.Length);
			index = upnrho.qvqupb(3);
			// The loop consumes count: each pass decrements it and stops once the value before
			// decrementing is no more than upnrho.qvqupb(3). Each pass swaps words[index] with its
			// neighbour and advances index by upnrho.qvqupb(9).
			for (;;)
			{
				int remaining = count;
				count = remaining - upnrho.qvqupb(2);
				if (remaining <= upnrho.qvqupb(3))
				{
					break;
				}
				int tmp = words[index];
				words[index] = words[index + upnrho.qvqupb(2)];
				words[index + upnrho.qvqupb(2)] = tmp;
				index += upnrho.qvqupb(9);
			}
			// Writes the words back over the same byte range that was read, so doubles outside it
			// keep their values.
			System.Buffer.BlockCopy(words, upnrho.qvqupb(3), values, offset * upnrho.qvqupb(4), words.Length * upnrho.qvqupb(10));
		}

		/// <summary>
		/// Forwards to tsotmm with the shared starting offset constant.
		/// </summary>
		public static void tsotml(byte[] values, int count)
		{
			upnmxg.tsotmm(values, upnrho.qvqupb(3), count);
		}
	}
}
