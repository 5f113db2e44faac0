/*
 * Sets up one wbbmxh in the constructor from the compress flag and input bytes, then hands out
 * byte arrays from it: crnupx fills a buffer sized by vkqjlo for each input slice, and crnupw
 * fills one sized by vkqjlp(0).
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbpsa
	{
		private wbbmxh wmaxdw;

		public wbbpsa(bool compress, byte[] allInputBytes, byte[] fuseEncoding)
		{
			wbbmwj bitArrayBarWriter = new wbbmwj(new wbbmwb(allInputBytes), fuseEncoding);
			wmaxdw = new wbbmxh(new wbbmye(new wbbnbl()));
			wmaxdw.vkqjlm(compress, bitArrayBarWriter);
		}

		public byte[] crnupw()
		{
			byte[] buffers = new byte[wmaxdw.vkqjlp(0)];
			int needed;
			try
			{
				needed = wmaxdw.vkqjmb(buffers, 0);
			}
			catch (Exception)
			{
				return buffers;
			}
			// If vkqjmb wrote fewer bytes than allocated, say 10 of 16, they are copied into a
			// 10-byte array.
			if (needed == buffers.Length)
				return buffers;
			byte[] ret = new byte[needed];
			Array.Copy(buffers, 0, ret, 0, needed);
			return ret;
		}

		public byte[] crnupx(byte[] input, int inputOffset, int length)
		{
			int outputSize = wmaxdw.vkqjlo(length);
			// A size of zero or less gives an empty array, never a negative-length allocation.
			byte[] p = (outputSize <= 0) ? new byte[0] : new byte[outputSize];
			wmaxdw.vkqjlv(input, inputOffset, length, p, 0);
			return p;
		}
	}
}
