/*
 * Copies a key in udchgw, then on each udchgx call rebuilds a byte permutation from that key in
 * udchgv and XORs every input byte with bytes picked from that permutation in udchgu. Because
 * udchgx resets the state before each transform, the same key and data always give the same
 * output, and running the output through again restores the input. udchgw must run before udchgx,
 * or key is still null.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed class kytcyy : kytcys
	{
		/// <summary>
		/// Shared by udchgv and udchgu; each udchgv call overwrites it completely.
		/// </summary>
		private readonly byte[] state = new byte[kytdkl.bpqynq(17)];

		private byte[] key;

		public kytcyq qvbtam
		{
			get
			{
				return (kytcyq)kytdkl.bpqynq(9);
			}
		}

		public byte[] udchgu(byte[] input)
		{
			int offset = kytdkl.bpqynq(3);
			int length = input.Length;
			byte[] output = new byte[length];
			int i = kytdkl.bpqynq(3);
			int j = kytdkl.bpqynq(3);
			int position = offset;
			length += offset;
			while (position < length)
			{
				// The swap below mixes the state further with every byte, so the same position in
				// two inputs gets different bytes.
				i = i + kytdkl.bpqynq(2) & kytdkl.bpqynq(27);
				j = state[i] + j & kytdkl.bpqynq(27);
				byte swap = state[i];
				state[i] = state[j];
				state[j] = swap;
				output[position] = (byte)(input[position] ^ state[state[i] + state[j] & kytdkl.bpqynq(27)]);
				position += kytdkl.bpqynq(2);
			}
			return output;
		}

		public void udchgv(byte[] keyBytes)
		{
			int offset = kytdkl.bpqynq(3);
			int keyIndex = kytdkl.bpqynq(3);
			int keyLength = keyBytes.Length;
			int j = kytdkl.bpqynq(3);
			for (int index = kytdkl.bpqynq(3); index < kytdkl.bpqynq(17); index += kytdkl.bpqynq(2))
			{
				// Starts from the identity permutation; later swaps only reorder values, so state
				// stays a permutation.
				state[index] = (byte)index;
			}
			for (int i = kytdkl.bpqynq(3); i < kytdkl.bpqynq(17); i += kytdkl.bpqynq(2))
			{
				j = keyBytes[keyIndex + offset] + state[i] + j & kytdkl.bpqynq(27);
				byte swap = state[i];
				state[i] = state[j];
				state[j] = swap;
				// Wraps the key index, so a short key repeats across all positions; an empty key
				// fails on the first read.
				keyIndex = (keyIndex + kytdkl.bpqynq(2)) % keyLength;
			}
		}

		public void udchgw(byte[] buffer, int offset, int count)
		{
			// Takes a copy, so later changes to buffer do not alter the key.
			key = new byte[count];
			Array.Copy(buffer, offset, key, kytdkl.bpqynq(3), count);
		}

		public byte[] udchgx(byte[] data, bool flag)
		{
			udchgv(key);
			return udchgu(data);
		}
	}
}
