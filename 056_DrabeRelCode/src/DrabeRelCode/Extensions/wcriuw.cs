/*
 * Computes a running checksum in the Adler-32 pattern. The previous value is split into a low sum
 * of bytes and a high sum of the running low sums, the buffer range is folded in chunk by chunk,
 * and the two halves are joined again. The constants 65521 and 5552 match Adler-32, but the loop
 * takes its limits from wcrmye.sqfrgc.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wcriuw
	{
		private const int swivbo = 65521;

		private const int swivbp = 5552;

		public wcriuw()
		{
		}

		internal long uyngoh(long adler, byte[] buffer, int index, int length)
		{
			if (buffer == null)
			{
				return wcrmye.sqfrgc(2);
			}
			// Seeding from the adler argument lets a long stream be checksummed across several
			// calls.
			long low = adler & wcrmye.sqfrgc(90);
			long high = adler >> wcrmye.sqfrgc(74) & wcrmye.sqfrgc(90);
			while (length > wcrmye.sqfrgc(3))
			{
				// Sums are reduced only after each chunk, so the chunk size limits how large they
				// grow before reduction.
				int count = (length < wcrmye.sqfrgc(2250)) ? length : wcrmye.sqfrgc(2250);
				length -= count;
				// The unrolled body reads sixteen bytes per pass, and the loop below handles what
				// remains of the chunk.
				while (count >= wcrmye.sqfrgc(74))
				{
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					low += buffer[index++] & wcrmye.sqfrgc(27);
					high += low;
					count -= wcrmye.sqfrgc(74);
				}
				if (count != 0)
				{
					do
					{
						low += buffer[index++] & wcrmye.sqfrgc(27);
						high += low;
					}
					while ((count -= wcrmye.sqfrgc(2)) != 0);
				}
				low %= wcrmye.sqfrgc(2251);
				high %= wcrmye.sqfrgc(2251);
			}
			return high << wcrmye.sqfrgc(74) | low;
		}
	}
}
