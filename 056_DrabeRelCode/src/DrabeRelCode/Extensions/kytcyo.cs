/*
 * Wraps a kytacq cipher that is built and initialised once, with direction, key and IV, in the
 * constructor. xbtxrf processes input chunks and xbtxre finishes the cipher, returning the
 * remaining output, trimmed to the bytes written.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytcyo
	{
		private kytacq cipher;

		public kytcyo(bool encrypt, byte[] key, byte[] iv)
		{
			var parameters = default(kytabs);
			cipher = new kytacq(new kytadq(new kytahc()));
			parameters = new kytabs(new kytabk(key), iv);
			cipher.wtueof(encrypt, parameters);
		}

		// finishes the cipher and returns the remaining output
		public byte[] xbtxre()
		{
			// The buffer is sized by wtueoi(0) before finishing. When fewer bytes are written, a
			// trimmed copy is returned.
			byte[] buffer = new byte[cipher.wtueoi(0)];
			int written;

			try
			{
				written = cipher.wtueou(buffer, 0);
			}
			catch(Exception)
			{
				// If wtueou throws, the untrimmed buffer is returned instead of the exception
				// propagating.
				return buffer;
			}

			if(written==buffer.Length)
				return buffer;
			var result = new byte[written];
			Array.Copy(buffer, 0, result, 0, written);
			return result;
		}

		// processes a block of input and returns the produced output
		public byte[] xbtxrf(byte[] input, int offset, int length)
		{
			int count;

			count = cipher.wtueoh(length);
			byte[] output;
			// A non-positive count yields an empty array, so a negative size never reaches the
			// allocation.
			if(count <= 0)
			{
				output = new byte[0];
			}
			else
			{
				output = new byte[count];
			}

			// The return value of wtueoo is ignored, so the output always has length count.
			cipher.wtueoo(input, offset, length, output, 0);
			return output;
		}
	}
}
