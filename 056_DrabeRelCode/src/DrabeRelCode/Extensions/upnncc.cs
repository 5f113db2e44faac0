/*
 * Gathers bytes in a fixed buffer whose size the constructor requires to be a multiple of
 * cipher.ihkmxh(), and forwards them to cipher.ihkmxi only in whole-buffer chunks. cngurb appends
 * one byte and flushes when the buffer fills; cngurc tops up the pending buffer, forwards the
 * largest whole-buffer multiple straight from input, then buffers the rest. Both return the total
 * count ihkmxi reported.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnncc
	{
		internal byte[] buffer;

		internal int bufferOffset;

		internal upnnch cipher;

		public upnncc(upnnch blockCipher, int bufferSize)
		{
			cipher = blockCipher;
			if (bufferSize % blockCipher.ihkmxh() != 0)
			{
				throw new ArgumentException(upnrhr.qvqupl("", 60154));
			}
			buffer = new byte[bufferSize];
		}

		public int cngurb(byte input, byte[] output, int outputOffset)
		{
			int result = 0;
			buffer[bufferOffset++] = input;
			if (bufferOffset == buffer.Length)
			{
				result = cipher.ihkmxi(buffer, 0, buffer.Length, output, outputOffset);
				bufferOffset = 0;
			}
			return result;
		}

		public int cngurc(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
		{
			if (length < 0)
			{
				throw new ArgumentException(upnrhr.qvqupl("", 63421));
			}
			int result = 0;
			int gapLength = buffer.Length - bufferOffset;
			if (length > gapLength)
			{
				Array.Copy(input, inputOffset, buffer, bufferOffset, gapLength);
				result += cipher.ihkmxi(buffer, 0, buffer.Length, output, outputOffset);
				bufferOffset = 0;
				length -= gapLength;
				inputOffset += gapLength;
				// Moves past the first flush's output so the bulk call writes after it rather than
				// over it.
				outputOffset += result;
				int blockLength = length - length % buffer.Length;
				result += cipher.ihkmxi(input, inputOffset, blockLength, output, outputOffset);
				length -= blockLength;
				inputOffset += blockLength;
			}
			if (length != 0)
			{
				Array.Copy(input, inputOffset, buffer, bufferOffset, length);
				bufferOffset += length;
			}
			return result;
		}
	}
}
