/*
 * Wraps a block cipher so that input of any length can be fed in pieces. Bytes collect in rkkgaz
 * until a full block is present, full blocks go to the cipher's ysqieo, and a final call flushes
 * the partial block that remains. rkkgay counts the bytes held in rkkgaz and, after each update
 * call, stays below the block length. xbcqxm must run before data is processed: it resets the
 * buffer and initialises the cipher. Each final call resets again, so the object can be reused.
 */
using System;

namespace DrabeRelCode.Extensions 

{
	internal partial class upnnny : upnnnz
	{
		/// <summary>
		/// Holds pending input; its length equals the cipher's block size, set in the constructor.
		/// </summary>
		internal byte[] rkkgaz;

		/// <summary>
		/// Number of valid bytes at the start of rkkgaz.
		/// </summary>
		internal int rkkgay;

		internal bool rkkgba;

		internal upnnoh rkkgaw;
		protected upnnny()
		{
		}
		public upnnny(upnnoh cipher)
		{
			if (cipher == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("", 57393));
			}
			rkkgaw = cipher;
			rkkgaz = new byte[cipher.ysqien()];
			rkkgay = upnrho.qvqupb(3);
		}
		public override string yglwgx
		{
			get
			{
				return this.rkkgaw.ywoare;
			}
		}
		public override void xbcqxm(bool forEncryption, upnnon parameters)
		{
			this.rkkgba = forEncryption;
			// Parameters carrying a random source are unwrapped to their inner parameters before
			// they reach the cipher.
			upnoae withRandom = parameters as upnoae;
			if (withRandom != null)
			{
				parameters = withRandom.jtbbqp;
			}
			this.xbcqyc();
			this.rkkgaw.ysqiem(forEncryption, parameters);
		}
		public override int xbcqxn()
		{
			return this.rkkgaw.ysqien();
		}
		/// <summary>
		/// Rounds buffered plus new bytes down to whole blocks: with 16-byte blocks, 5 buffered and
		/// length 20, total is 25, leftover is 9 and the result is 16.
		/// </summary>
		public override int xbcqxo(int length)
		{
			int total = length + this.rkkgay;
			int leftOver = total % this.rkkgaz.Length;
			return total - leftOver;
		}
		/// <summary>
		/// Bound for a final call: everything buffered plus the new input, since the last partial
		/// block is also emitted.
		/// </summary>
		public override int xbcqxp(int length)
		{
			return length + this.rkkgay;
		}
		public override byte[] xbcqxr(byte input)
		{
			int outLength = this.xbcqxo(upnrho.qvqupb(2));
			byte[] array = (outLength > upnrho.qvqupb(3)) ? new byte[outLength] : null;
			int pos = this.xbcqxr(input, array, upnrho.qvqupb(3));
			if (outLength > upnrho.qvqupb(3) && pos < outLength)
			{
				byte[] tmp = new byte[pos];
				Array.Copy(array, upnrho.qvqupb(3), tmp, upnrho.qvqupb(3), pos);
				array = tmp;
			}
			return array;
		}
		public override byte[] xbcqxv(byte[] input, int inOff, int length)
		{
			if (input == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("", 62624));
			}
			if (length < upnrho.qvqupb(2))
			{
				return null;
			}
			int outLength = this.xbcqxo(length);
			byte[] array = (outLength > upnrho.qvqupb(3)) ? new byte[outLength] : null;
			int pos = this.xbcqxv(input, inOff, length, array, upnrho.qvqupb(3));
			if (outLength > upnrho.qvqupb(3) && pos < outLength)
			{
				byte[] tmp = new byte[pos];
				Array.Copy(array, upnrho.qvqupb(3), tmp, upnrho.qvqupb(3), pos);
				array = tmp;
			}
			return array;
		}
		public override int xbcqxv(byte[] input, int inOff, int length, byte[] output, int outOff)
		{
			if (length < upnrho.qvqupb(2))
			{
				if (length < upnrho.qvqupb(3))
				{
					throw new ArgumentException(upnrhr.qvqupl("", 60379));
				}
				return upnrho.qvqupb(3);
			}
			int blockSize = this.xbcqxn();
			int outLength = this.xbcqxo(length);
			if (outLength > upnrho.qvqupb(3))
			{
				// Checks that output has room for every whole block this call can emit.
				upnnoc.mwqmsy(output, outOff, outLength, upnrhr.qvqupl("", 60107));
			}
			int resultLength = upnrho.qvqupb(3);
			int gapLength = this.rkkgaz.Length - this.rkkgay;
			// When the input overflows the free space, the buffer is topped up and processed
			// first, then whole blocks go straight from input. With 16-byte blocks, 5 buffered and
			// length 40, the gap of 11 completes one block and 29 remain. The loop emits one more
			// and 13 are buffered, giving the 32 bytes that xbcqxo predicts.
			if (length > gapLength)
			{
				Array.Copy(input, inOff, this.rkkgaz, this.rkkgay, gapLength);
				resultLength += this.rkkgaw.ysqieo(this.rkkgaz, upnrho.qvqupb(3), output, outOff);
				this.rkkgay = upnrho.qvqupb(3);
				length -= gapLength;
				inOff += gapLength;
				// The strict comparison leaves up to one full block to be buffered instead of
				// processed; blockSize equals rkkgaz.Length, so the steps line up.
				while (length > this.rkkgaz.Length)
				{
					resultLength += this.rkkgaw.ysqieo(input, inOff, output, outOff + resultLength);
					length -= blockSize;
					inOff += blockSize;
				}
			}
			Array.Copy(input, inOff, this.rkkgaz, this.rkkgay, length);
			this.rkkgay += length;
			// A buffer filled exactly is emitted at once, which keeps rkkgay below the block
			// length.
			if (this.rkkgay == this.rkkgaz.Length)
			{
				resultLength += this.rkkgaw.ysqieo(this.rkkgaz, upnrho.qvqupb(3), output, outOff + resultLength);
				this.rkkgay = upnrho.qvqupb(3);
			}
			return resultLength;
		}
		public override byte[] xbcqyb(byte[] input, int inOff, int inLength)
		{
			if (input == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("", 58380));
			}
			int length = this.xbcqxp(inLength);
			byte[] array = upnnnz.rkkgbb;
			if (length > upnrho.qvqupb(3))
			{
				array = new byte[length];
				// Output is sized by xbcqxp, the trailing partial block is appended by the
				// two-argument final, and the array is trimmed to the bytes actually written.
				int pos = (inLength > upnrho.qvqupb(3)) ? this.xbcqxv(input, inOff, inLength, array, upnrho.qvqupb(3)) : upnrho.qvqupb(3);
				pos += this.xbcqyb(array, pos);
				if (pos < array.Length)
				{
					byte[] tmp = new byte[pos];
					Array.Copy(array, upnrho.qvqupb(3), tmp, upnrho.qvqupb(3), pos);
					array = tmp;
				}
			}
			else
			{
				// With nothing to output, the state is still reset and the shared array
				// upnnnz.rkkgbb is returned.
				this.xbcqyc();
			}
			return array;
		}
		public override int xbcqyb(byte[] output, int outOff)
		{
			// The finally block resets state even when one of the checks throws.
			try
			{
				if (this.rkkgay != 0)
				{
					upnnoc.mwqmsw(!this.rkkgaw.ywoarf, upnrhr.qvqupl("", 58085));
					upnnoc.mwqmsy(output, outOff, this.rkkgay, upnrhr.qvqupl("", 57842));
					// The partial block is transformed in place, which requires the cipher's
					// ywoarf flag to be false; only rkkgay bytes are copied out.
					this.rkkgaw.ysqieo(this.rkkgaz, upnrho.qvqupb(3), this.rkkgaz, upnrho.qvqupb(3));
					Array.Copy(this.rkkgaz, upnrho.qvqupb(3), output, outOff, this.rkkgay);
				}
				return this.rkkgay;
			}
			finally
			{
				this.xbcqyc();
			}
		}
		public override void xbcqyc()
		{
			Array.Clear(this.rkkgaz, upnrho.qvqupb(3), this.rkkgaz.Length);
			this.rkkgay = upnrho.qvqupb(3);
			this.rkkgaw.ysqiep();
		}
	}
}
