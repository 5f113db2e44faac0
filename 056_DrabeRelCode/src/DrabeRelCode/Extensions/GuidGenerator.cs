/*
 * Computes a seeded hash with two 64-bit lanes over a range of bytes and packs both lanes into a
 * byte array that can become a Guid. ComputeHash checks the range and then calls HashCore.
 * HashCore resets both lanes to the seed, mixes the whole blocks, folds in any trailing bytes,
 * then mixes in the length and finalizes. Hash and ToGuid only read the lanes left by the most
 * recent ComputeHash call, so interleaved calls on one instance overwrite each other's result.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class GuidGenerator
	{
		/// <summary>
		/// Copied into both lanes at the start of every HashCore call, so a result depends only on
		/// the seed and the input range.
		/// </summary>
		private uint seed;
		private static ulong C1 = (ulong)upnrho.qvqupc(2);
		private static ulong C2 = (ulong)upnrho.qvqupc(3);
		/// <summary>
		/// Before any ComputeHash call both lanes are zero, so Hash and ToGuid then return all-zero
		/// bytes.
		/// </summary>
		private ulong hash1;
		private ulong hash2;
		public byte[] Hash
		{
			get
			{
				// A fresh array is built on each read. hash1's bytes go first and hash2's follow,
				// in BitConverter's host byte order.
				byte[] array = new byte[upnrho.qvqupb(74)];
				Array.Copy(BitConverter.GetBytes(this.hash1), upnrho.qvqupb(3), array, upnrho.qvqupb(3), upnrho.qvqupb(4));
				Array.Copy(BitConverter.GetBytes(this.hash2), upnrho.qvqupb(3), array, upnrho.qvqupb(4), upnrho.qvqupb(4));
				return array;
			}
		}
		public GuidGenerator()
		{
			// Fills a byte buffer from Random and reads an int from it, so two default instances
			// generally hash the same input differently.
			Random random = new Random();
			byte[] array = new byte[upnrho.qvqupb(10)];
			random.NextBytes(array);
			this.seed = (uint)BitConverter.ToInt32(array, upnrho.qvqupb(3));
		}
		public GuidGenerator(int seed)
		{
			// A negative seed is reinterpreted as a large uint without error.
			this.seed = (uint)seed;
		}
		public byte[] ComputeHash(byte[] data, int offset, int count)
		{
			if (data == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("ៅ្េេែ៕", 61648), upnrho.qvqupb(1417)));
			}
			if (offset < upnrho.qvqupb(3))
			{
				throw new ArgumentOutOfRangeException();
			}
			if (count < upnrho.qvqupb(3) || count > data.Length)
			{
				throw new ArgumentException();
			}
			// Checking data.Length - count against offset keeps offset + count inside data without
			// computing that sum, which could overflow.
			if (data.Length - count < offset)
			{
				throw new ArgumentException();
			}
			this.HashCore(data, offset, count);
			return this.Hash;
		}
		public Guid ToGuid()
		{
			// new Guid(byte[]) throws unless the array is exactly 16 bytes, so this relies on the
			// length Hash produces.
			return new Guid(this.Hash);
		}
		private void HashCore(byte[] data, int offset, int count)
		{
			// Counts the whole blocks; the switch below handles the bytes after the last whole
			// block.
			int blockCount = count / upnrho.qvqupb(74);
			this.hash1 = this.seed;
			this.hash2 = this.seed;
			// Each iteration reads two 64-bit words. Each word is mixed into its own lane by
			// multiply, rotate and multiply, and then each lane is added to the other so that both
			// depend on both words.
			for (int i = upnrho.qvqupb(3); i < blockCount; i += upnrho.qvqupb(2))
			{
				ulong k1 = Murmurhash3.GetUInt64(data, offset + upnrho.qvqupb(4) * (upnrho.qvqupb(9) * i));
				ulong k2 = Murmurhash3.GetUInt64(data, offset + upnrho.qvqupb(4) * (upnrho.qvqupb(9) * i + upnrho.qvqupb(2)));
				k1 *= GuidGenerator.C1;
				k1 = Murmurhash3.RotateLeft(k1, upnrho.qvqupb(99));
				k1 *= GuidGenerator.C2;
				this.hash1 ^= k1;
				this.hash1 = Murmurhash3.RotateLeft(this.hash1, upnrho.qvqupb(107));
				this.hash1 += this.hash2;
				this.hash1 = this.hash1 * (ulong)upnrho.qvqupb(29) + (ulong)upnrho.qvqupb(1419);
				k2 *= GuidGenerator.C2;
				k2 = Murmurhash3.RotateLeft(k2, upnrho.qvqupb(76));
				k2 *= GuidGenerator.C1;
				this.hash2 ^= k2;
				this.hash2 = Murmurhash3.RotateLeft(this.hash2, upnrho.qvqupb(99));
				this.hash2 += this.hash1;
				this.hash2 = this.hash2 * (ulong)upnrho.qvqupb(29) + (ulong)upnrho.qvqupb(1418);
			}
			// tailIndex is the first byte after the last whole block.
			int tailIndex = offset + blockCount * upnrho.qvqupb(74);
			ulong tail1 = (ulong)upnrho.qvqupb(3);
			ulong tail2 = (ulong)upnrho.qvqupb(3);
			// The masked count picks the entry case, and each case falls through to the next lower
			// one. For a masked count of 10, cases 10 and 9 build tail2 and mix it into hash2,
			// then cases 8 down to 1 build tail1 and mix it into hash1. Any value other than 0 to
			// 15 throws.
			switch (count & upnrho.qvqupb(206))
			{
			case 15:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(133)] << upnrho.qvqupb(34);
				goto case 14;
			case 14:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(52)] << upnrho.qvqupb(31);
				goto case 13;
			case 13:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(55)] << upnrho.qvqupb(75);
				goto case 12;
			case 12:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(56)] << upnrho.qvqupb(104);
				goto case 11;
			case 11:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(15)] << upnrho.qvqupb(74);
				goto case 10;
			case 10:
				tail2 ^= (ulong)data[tailIndex + upnrho.qvqupb(72)] << upnrho.qvqupb(4);
				goto case 9;
			case 9:
				tail2 ^= data[tailIndex + upnrho.qvqupb(4)];
				tail2 *= GuidGenerator.C2;
				tail2 = Murmurhash3.RotateLeft(tail2, upnrho.qvqupb(76));
				tail2 *= GuidGenerator.C1;
				this.hash2 ^= tail2;
				goto case 8;
			case 8:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(48)] << upnrho.qvqupb(158);
				goto case 7;
			case 7:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(73)] << upnrho.qvqupb(34);
				goto case 6;
			case 6:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(29)] << upnrho.qvqupb(31);
				goto case 5;
			case 5:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(10)] << upnrho.qvqupb(75);
				goto case 4;
			case 4:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(20)] << upnrho.qvqupb(104);
				goto case 3;
			case 3:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(9)] << upnrho.qvqupb(74);
				goto case 2;
			case 2:
				tail1 ^= (ulong)data[tailIndex + upnrho.qvqupb(2)] << upnrho.qvqupb(4);
				goto case 1;
			case 1:
				tail1 ^= data[tailIndex];
				tail1 *= GuidGenerator.C1;
				tail1 = Murmurhash3.RotateLeft(tail1, upnrho.qvqupb(99));
				tail1 *= GuidGenerator.C2;
				this.hash1 ^= tail1;
				break;
			case 0:
				break;
			default:
				throw new InvalidOperationException();
			}
			// Mixing in count separates inputs that differ only by trailing zero bytes, because
			// zero tail bytes leave both tails at zero.
			this.hash1 ^= (ulong)count;
			this.hash2 ^= (ulong)count;
			// The lanes are cross-added before and after finalizing, so each output lane depends
			// on both.
			this.hash1 += this.hash2;
			this.hash2 += this.hash1;
			this.hash1 = GuidGenerator.FinalMix(this.hash1);
			this.hash2 = GuidGenerator.FinalMix(this.hash2);
			this.hash1 += this.hash2;
			this.hash2 += this.hash1;
		}
		/// <summary>
		/// Alternates an xor with a right shift and a multiplication, so high bits reach the low
		/// bits and the low bits are carried upward.
		/// </summary>
		private static ulong FinalMix(ulong value)
		{
			value ^= value >> upnrho.qvqupb(76);
			value *= (ulong)upnrho.qvqupc(0);
			value ^= value >> upnrho.qvqupb(76);
			value *= (ulong)upnrho.qvqupc(1);
			value ^= value >> upnrho.qvqupb(76);
			return value;
		}
	}
}
