/*
 * Converts between raw bytes and a text form that uses two character bytes per data byte. Decoding
 * in ykbwnq first runs the input through eimdor, then trims a trailing marker byte and completes
 * an unfinished pair, and only then folds each pair into one byte. ykbwnr splits each byte into a
 * shifted part and a masked part and maps each part to one character byte by adding one of two
 * offsets. Neither method reads the parameters argument.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytczx : kytczz
	{
		public override byte[] ykbwnq(byte[] data, kytczy parameters)
		{
			if (data == null)
			{
				throw new ArgumentNullException(kytdko.bpqyoa("", 57397));
			}
			data = eimdor(data);
			int count = data.Length;
			// A marker byte near the end is left out of the count when the input is long enough.
			if (count > kytdkl.bpqynq(3) && data[count - kytdkl.bpqynq(2)] == kytdkl.bpqynq(186))
			{
				count -= kytdkl.bpqynq(2);
			}
			// The added slot is zero from allocation and is decoded like any other byte.
			if (count % kytdkl.bpqynq(9) == kytdkl.bpqynq(2))
			{
				count += kytdkl.bpqynq(2);
				byte[] original = data;
				data = new byte[count];
				original.CopyTo(data, kytdkl.bpqynq(3));
			}
			count >>= kytdkl.bpqynq(2);
			byte[] result = new byte[count];
			int hexIndex = kytdkl.bpqynq(3);
			for (int index = kytdkl.bpqynq(3); index < count; index += kytdkl.bpqynq(2))
			{
				byte high = data[hexIndex];
				hexIndex += kytdkl.bpqynq(2);
				byte low = data[hexIndex];
				hexIndex += kytdkl.bpqynq(2);
				if (high >= kytdkl.bpqynq(247) && high <= kytdkl.bpqynq(241))
				{
					high = (byte)(high - kytdkl.bpqynq(57));
				}
				if (low >= kytdkl.bpqynq(247) && low <= kytdkl.bpqynq(241))
				{
					low = (byte)(low - kytdkl.bpqynq(57));
				}
				result[index] = (byte)((high > kytdkl.bpqynq(118) ? high - kytdkl.bpqynq(166) : high - kytdkl.bpqynq(44)) * kytdkl.bpqynq(66) + (low > kytdkl.bpqynq(118) ? low - kytdkl.bpqynq(166) : low - kytdkl.bpqynq(44)));
			}
			return result;
		}

		public override byte[] ykbwnr(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException(kytdko.bpqyoa("", 58104));
			}
			int length = data.Length;
			byte[] result = new byte[kytdkl.bpqynq(9) * length];
			int targetIndex = kytdkl.bpqynq(3);
			for (int sourceIndex = kytdkl.bpqynq(3); sourceIndex < length; sourceIndex += kytdkl.bpqynq(2))
			{
				byte value = data[sourceIndex];
				int high = value >> kytdkl.bpqynq(10);
				result[targetIndex] = (byte)(high + (high < kytdkl.bpqynq(15) ? kytdkl.bpqynq(44) : kytdkl.bpqynq(166)));
				targetIndex += kytdkl.bpqynq(2);
				int low = value & kytdkl.bpqynq(110);
				result[targetIndex] = (byte)(low + (low < kytdkl.bpqynq(15) ? kytdkl.bpqynq(44) : kytdkl.bpqynq(166)));
				targetIndex += kytdkl.bpqynq(2);
			}
			return result;
		}
	}
}
