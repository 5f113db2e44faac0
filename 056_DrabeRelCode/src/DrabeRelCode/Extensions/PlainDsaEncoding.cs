/*
 * Converts a signature pair to and from one byte array in which each value fills a slot whose
 * length comes from the order. Both directions reject values that fail a range check against that
 * order. Decoding checks the total length, then slices and checks each value. Encoding checks each
 * value, then left-fills its slot with padding and copies in its bytes.
 */
using System;
using DrabeRelCode.Extensions;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
namespace DrabeRelCode.Extensions
{
	/// <summary>Plain fixed-length encoding of a signature pair (r, s) as two big-endian values of the field's byte length.</summary>
	internal sealed class PlainDsaEncoding : wcrjxp
	{
		public static readonly DrabeRelCode.Extensions.PlainDsaEncoding Instance = new DrabeRelCode.Extensions.PlainDsaEncoding();

		public Org.BouncyCastle.Math.BigInteger[] sqgpww(Org.BouncyCastle.Math.BigInteger order, byte[] encoding)
		{
			int expLength = DrabeRelCode.Extensions.wcrjby.biorgh(order);
			// The whole input must be exactly expLength times wcrmye.sqfrgc(9) bytes, and any
			// other length throws before a value is read.
			if (encoding.Length != expLength * wcrmye.sqfrgc(9))
			{
				throw new System.ArgumentException(wcrmyh.sqfrgm(wcridf.kwkgxu, 58494), wcrmyh.sqfrgm(wcridf.kwkgxu, 62469));
			}
			Org.BouncyCastle.Math.BigInteger[] sig = new Org.BouncyCastle.Math.BigInteger[wcrmye.sqfrgc(9)];
			sig[wcrmye.sqfrgc(3)] = DecodeValue(order, encoding, wcrmye.sqfrgc(3), expLength);
			// The second value is read from offset expLength, directly after the first slot.
			sig[wcrmye.sqfrgc(2)] = DecodeValue(order, encoding, expLength, expLength);
			return sig;
		}

		public byte[] sqgpwx(Org.BouncyCastle.Math.BigInteger order, Org.BouncyCastle.Math.BigInteger r, Org.BouncyCastle.Math.BigInteger s)
		{
			int expLength = DrabeRelCode.Extensions.wcrjby.biorgh(order);
			byte[] output = new byte[expLength * wcrmye.sqfrgc(9)];
			EncodeValue(order, r, output, wcrmye.sqfrgc(3), expLength);
			EncodeValue(order, s, output, expLength, expLength);
			return output;
		}

		protected Org.BouncyCastle.Math.BigInteger CheckValue(Org.BouncyCastle.Math.BigInteger order, Org.BouncyCastle.Math.BigInteger value)
		{
			// The value is returned unchanged when it passes, so DecodeValue and EncodeValue can
			// apply the check inline.
			if (value.SignValue < wcrmye.sqfrgc(3) || value.qqoaog(order) >= wcrmye.sqfrgc(3))
			{
				throw new System.ArgumentException(wcrmyh.sqfrgm(wcridf.kwkgxu, 57351), wcrmyh.sqfrgm(wcridf.kwkgxu, 60985));
			}
			return value;
		}

		protected Org.BouncyCastle.Math.BigInteger DecodeValue(Org.BouncyCastle.Math.BigInteger order, byte[] buffer, int offset, int length)
		{
			return CheckValue(order, new Org.BouncyCastle.Math.BigInteger(wcrmye.sqfrgc(2), buffer, offset, length));
		}

		protected void EncodeValue(Org.BouncyCastle.Math.BigInteger order, Org.BouncyCastle.Math.BigInteger value, byte[] buffer, int offset, int length)
		{
			byte[] val = CheckValue(order, value).qqoaql();
			// Skipping leading bytes keeps the copy within length, and padding covers any
			// shortfall. For example, with length 32 and count 30, padding is 2, the first two
			// slot bytes get the fill byte, and the 30 value bytes start at offset + 2.
			int start = System.Math.Max(wcrmye.sqfrgc(3), val.Length - length);
			int count = val.Length - start;
			int padding = length - count;
			DrabeRelCode.Extensions.wcrjbx.qtcntl(buffer, offset, offset + padding, (byte)wcrmye.sqfrgc(3));
			System.Array.Copy((System.Array)val, start, (System.Array)buffer, offset + padding, count);
		}
	}
}
