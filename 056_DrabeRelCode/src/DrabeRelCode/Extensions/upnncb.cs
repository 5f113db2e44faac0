/*
 * Collects input bytes in a fixed buffer and passes them to cipher.ihkmxk only as whole buffers,
 * writing its output into the caller's array. yykmrj adds one byte; yykmrk first completes the
 * pending buffer, then sends the largest whole-buffer multiple directly from input, and keeps the
 * tail buffered. Each returns the sum of the counts ihkmxk reported; leftover bytes stay in buffer
 * and bufferOffset between calls.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnncb
	{
		internal byte[] buffer;

		internal int bufferOffset;

		internal upnnch cipher;

		public upnncb(upnnch blockCipher, int bufferSize)
		{
			cipher = blockCipher;
			if (bufferSize % blockCipher.ihkmxh() != 0)
			{
				throw new ArgumentException(upnrhr.qvqupl("", 63634));
			}
			buffer = new byte[bufferSize];
		}

		public int yykmrj(byte input, byte[] output, int outputOffset)
		{
			int result = 0;
			buffer[bufferOffset++] = input;
			if (bufferOffset == buffer.Length)
			{
				result = cipher.ihkmxk(buffer, 0, buffer.Length, output, outputOffset);
				bufferOffset = 0;
			}
			return result;
		}

		public int yykmrk(byte[] input, int inputOffset, int length, byte[] output, int outputOffset)
		{
			if (length < 0)
			{
				throw new ArgumentException(upnrhr.qvqupl("", 61973));
			}
			int result = 0;
			int gapLength = buffer.Length - bufferOffset;
			if (length > gapLength)
			{
				Array.Copy(input, inputOffset, buffer, bufferOffset, gapLength);
				result += cipher.ihkmxk(buffer, 0, buffer.Length, output, outputOffset);
				bufferOffset = 0;
				length -= gapLength;
				inputOffset += gapLength;
				outputOffset += result;
				// Example: with a 16-byte buffer and 37 bytes left, 37 - 5 gives 32 bytes sent on
				// and 5 kept.
				int blockLength = length - length % buffer.Length;
				result += cipher.ihkmxk(input, inputOffset, blockLength, output, outputOffset);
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
