/*
 * Collects bytes in a buffer sized as a multiple of cipher.pdaven(), and passes each full buffer
 * to cipher.pdaveo, which writes into the caller's output array. hpwedx and hpwedy share buffer
 * and bufferOffset, so leftover bytes carry between calls and are completed by the next one.
 */
using System;

namespace DrabeRelCode.Extensions {
	internal sealed class wcrjdo
	{
		internal byte[] buffer;
		internal int bufferOffset;
		internal wcrjdt cipher;
		public wcrjdo(wcrjdt blockCipher, int bufferSize)
		{
			cipher = blockCipher;
			// A size that is not a whole multiple of pdaven() is refused, so each flushed buffer
			// divides evenly.
			if (bufferSize % blockCipher.pdaven() != 0)
				{
					throw new System.ArgumentException(wcrmyh.sqfrgm("", 61084));
				}
				buffer = new byte[bufferSize];
		}
		public int hpwedx(byte input, byte[] output, int outputOffset)
		{
			int resultLength = wcrmye.sqfrgc(3);
			int position = bufferOffset;
			bufferOffset = position + wcrmye.sqfrgc(2);
			buffer[position] = input;
			// The buffer is handed to pdaveo the moment this byte fills it, and the offset is
			// reset.
			if (bufferOffset == buffer.Length)
			{
				resultLength = cipher.pdaveo(buffer, wcrmye.sqfrgc(3), buffer.Length, output, outputOffset);
				bufferOffset = wcrmye.sqfrgc(3);
			}
			return resultLength;
		}
		public int hpwedy(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
		{
			if (length < wcrmye.sqfrgc(3))
			{
				throw new System.ArgumentException(wcrmyh.sqfrgm("", 58178));
			}
			int resultLength = wcrmye.sqfrgc(3);
			int gapLength = buffer.Length - bufferOffset;
			// Only input longer than the free space flushes here. Example: 16-byte buffer holding
			// 4, input 40: gapLength 12, then blockLength 28 - 28 % 16 = 16, leaving 12 buffered.
			if (length > gapLength)
			{
				System.Array.Copy((System.Array)(input), inputOffset, (System.Array)(buffer), bufferOffset, gapLength);
				resultLength += cipher.pdaveo(buffer, wcrmye.sqfrgc(3), buffer.Length, output, outputOffset);
				bufferOffset = wcrmye.sqfrgc(3);
				length -= gapLength;
				inputOffset += gapLength;
				outputOffset += resultLength;
				// Whole buffer lengths go to pdaveo directly from input, without copying; only the
				// remainder is kept.
				int blockLength = length - length % buffer.Length;
				resultLength += cipher.pdaveo(input, inputOffset, blockLength, output, outputOffset);
				length -= blockLength;
				inputOffset += blockLength;
			}
			if (length != 0)
			{
				System.Array.Copy((System.Array)(input), inputOffset, (System.Array)(buffer), bufferOffset, length);
				bufferOffset += length;
			}
			return resultLength;
		}
	}
}
