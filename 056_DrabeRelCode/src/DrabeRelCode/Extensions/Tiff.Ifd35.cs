/*
 * Helpers of wbbltm that turn one directory entry (wbbluc) into typed arrays: bytes, shorts,
 * 32-bit and 64-bit integers, pairs, and floats derived from rationals. When the entry's count
 * fits inside the 64-bit wgrqmy value, the elements are sliced out of it directly. They are taken
 * high bits first or low bits first, depending on whether djchhc.qblogl equals wbbqdx.ivdtqr(12).
 * The inline capacity is four bytes, or eight when djchhc.qblogm equals wbbqdx.ivdtqr(131). Larger
 * entries go through aakmck, whose nonzero return marks success, and FieldPair builds on
 * FieldBytes and FieldShort.
 */
using System;
using BitMiracle.LibTiff.Classic;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wbbltm : IDisposable
	{
		#region Helper methods

		/// <summary>
		/// Fills data with value.wgrqmx bytes and returns true on success, so data must hold at
		/// least that many elements. Example: wgrqmy 0x11223344 with count 4 gives
		/// {0x11,0x22,0x33,0x44} when qblogl equals ivdtqr(12), and {0x44,0x33,0x22,0x11}
		/// otherwise.
		/// </summary>
		private bool FieldBytes(wbbluc value, byte[] data)
		{
			// Four-byte inline capacity; a count of 0 also lands here, writes nothing and still
			// returns true.
			if (djchhc.qblogm != wbbqdx.ivdtqr(131) && value.wgrqmx <= 4)
			{
				int inData = value.wgrqmx;

				// Most significant byte first: only the low 32 bits are read, with data[0] taken
				// from bits 24..31.
				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 4)
					{
						data[3] = unchecked((byte)(value.wgrqmy & 0xff));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((byte)((value.wgrqmy >> 8) & 0xff));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((byte)((value.wgrqmy >> 16) & 0xff));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((byte)(value.wgrqmy >> 24));
					}
				}
				else
				{
					if (inData == 4)
					{
						data[3] = unchecked((byte)(value.wgrqmy >> 24));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((byte)((value.wgrqmy >> 16) & 0xff));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((byte)((value.wgrqmy >> 8) & 0xff));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((byte)(value.wgrqmy & 0xff));
					}
				}

				return true;
			}

			// Eight-byte inline capacity with the same slicing over all 64 bits, so with count 4
			// in the ivdtqr(12) order the bytes come from bits 32..63.
			if (djchhc.qblogm == wbbqdx.ivdtqr(131) && value.wgrqmx <= 8)
			{
				int inData = value.wgrqmx;

				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 8)
					{
						data[7] = unchecked((byte)(value.wgrqmy & 0xff));
					}
					if (inData >= 7)
					{
						data[6] = unchecked((byte)((value.wgrqmy >> 8) & 0xff));
					}
					if (inData >= 6)
					{
						data[5] = unchecked((byte)((value.wgrqmy >> 16) & 0xff));
					}
					if (inData >= 5)
					{
						data[4] = unchecked((byte)((value.wgrqmy >> 24) & 0xff));
					}
					if (inData >= 4)
					{
						data[3] = unchecked((byte)((value.wgrqmy >> 32) & 0xff));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((byte)((value.wgrqmy >> 40) & 0xff));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((byte)((value.wgrqmy >> 48) & 0xff));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((byte)(value.wgrqmy >> 56));
					}
				}
				else
				{
					if (inData == 8)
					{
						data[7] = unchecked((byte)(value.wgrqmy >> 56));
					}
					if (inData >= 7)
					{
						data[6] = unchecked((byte)((value.wgrqmy >> 48) & 0xff));
					}
					if (inData >= 6)
					{
						data[5] = unchecked((byte)((value.wgrqmy >> 40) & 0xff));
					}
					if (inData >= 5)
					{
						data[4] = unchecked((byte)((value.wgrqmy >> 32) & 0xff));
					}
					if (inData >= 4)
					{
						data[3] = unchecked((byte)((value.wgrqmy >> 24) & 0xff));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((byte)((value.wgrqmy >> 16) & 0xff));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((byte)((value.wgrqmy >> 8) & 0xff));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((byte)(value.wgrqmy & 0xff));
					}
				}

				return true;
			}

			// Counts beyond the inline capacity are read into data by aakmck, where nonzero means
			// success.
			return aakmck(value, data) != 0;
		}

		/// <summary>
		/// Same scheme as FieldBytes for 16-bit elements: the inline capacity is two shorts, or
		/// four in the ivdtqr(131) mode. Example: wgrqmy 0xAAAABBBB with count 2 in the ivdtqr(12)
		/// order yields the bit patterns data[0]=0xAAAA and data[1]=0xBBBB.
		/// </summary>
		private bool FieldShort(wbbluc value, short[] data)
		{
			if (djchhc.qblogm != wbbqdx.ivdtqr(131) && value.wgrqmx <= 2)
			{
				int inData = value.wgrqmx;

				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 2)
					{
						data[1] = unchecked((short)(value.wgrqmy & 0xffff));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((short)(value.wgrqmy >> 16));
					}
				}
				else
				{
					if (inData == 2)
					{
						data[1] = unchecked((short)(value.wgrqmy >> 16));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((short)(value.wgrqmy & 0xffff));
					}
				}

				return true;
			}

			if (djchhc.qblogm == wbbqdx.ivdtqr(131) && value.wgrqmx <= 4)
			{
				int inData = value.wgrqmx;

				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 4)
					{
						data[3] = unchecked((short)(value.wgrqmy & 0xffff));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((short)(value.wgrqmy >> 16));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((short)(value.wgrqmy >> 32));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((short)(value.wgrqmy >> 48));
					}
				}
				else
				{
					if (inData == 4)
					{
						data[3] = unchecked((short)(value.wgrqmy >> 48));
					}
					if (inData >= 3)
					{
						data[2] = unchecked((short)(value.wgrqmy >> 32));
					}
					if (inData >= 2)
					{
						data[1] = unchecked((short)(value.wgrqmy >> 16));
					}
					if (inData >= 1)
					{
						data[0] = unchecked((short)(value.wgrqmy & 0xffff));
					}
				}

				return true;
			}

			// Two bytes per element are read and then copied verbatim into data; Buffer.BlockCopy
			// throws if data holds fewer than value.wgrqmx shorts, and on failure data is left
			// untouched.
			byte[] buf = new byte[value.wgrqmx * 2];

			int rc = aakmck(value, buf);
			if (rc != 0)
			{
				Buffer.BlockCopy(buf, 0, data, 0, buf.Length);
			}

			return rc != 0;
		}

		/// <summary>
		/// Stores a two-value entry through aakmjz. An entry with more than two values is reported
		/// through aakmla with the Name from aakmhw and the count, then rejected. A count of 1
		/// passes zero as the second value because the buffers start zeroed. Types other than BYTE,
		/// SBYTE, SHORT and SSHORT return false.
		/// </summary>
		private bool FieldPair(wbbluc value)
		{
			if (value.wgrqmx > 2)
			{
				aakmla(this, djchgv, djchgg, @"field{0}_{1}", new object[2] { aakmhw(value.wgrqmv).Name, value.wgrqmx });
				return false;
			}

			switch (value.wgrqmw)
			{
				case TiffType.BYTE:
				case TiffType.SBYTE:
					{
						// Four bytes is enough, because at most two bytes are filled, inline or
						// through aakmck.
						byte[] buf = new byte[4];
						if (FieldBytes(value, buf))
						{
							return aakmjz(value.wgrqmv, new object[2] { buf[0], buf[1] });
						}

						return false;
					}

				case TiffType.SHORT:
				case TiffType.SSHORT:
					{
						short[] buf = new short[2];
						if (FieldShort(value, buf))
						{
							return aakmjz(value.wgrqmv, new object[2] { buf[0], buf[1] });
						}

						return false;
					}
			}

			return false;
		}

		/// <summary>
		/// Reads 32-bit unsigned values. Outside the ivdtqr(131) mode only a single value is taken
		/// inline, from the low 32 bits; in that mode up to two fit, split into high and low halves
		/// in the order set by qblogl.
		/// </summary>
		private bool FieldLong2(wbbluc value, uint[] data)
		{
			if (djchhc.qblogm != wbbqdx.ivdtqr(131) && value.wgrqmx == 1)
			{
				data[0] = unchecked((uint)value.wgrqmy);
				return true;
			}

			if (djchhc.qblogm == wbbqdx.ivdtqr(131) && value.wgrqmx <= 2)
			{
				int inData = value.wgrqmx;

				// Example: wgrqmy 0x0000000100000002 with count 2 gives {1, 2} in the ivdtqr(12)
				// order and {2, 1} in the other order.
				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 0x0002)
					{
						data[1] = unchecked((uint)(value.wgrqmy & 0xffffffff));
					}
					if (inData >= 0x0001)
					{
						data[0] = unchecked((uint)(value.wgrqmy >> 32));
					}
				}
				else
				{
					if (inData == 0x0002)
					{
						data[1] = unchecked((uint)(value.wgrqmy >> 32));
					}
					if (inData >= 0x0001)
					{
						data[0] = unchecked((uint)(value.wgrqmy & 0xffffffff));
					}
				}

				return true;
			}

			// Four bytes per element; data needs room for value.wgrqmx values or BlockCopy throws.
			byte[] buf = new byte[value.wgrqmx * 4];

			int rc = aakmck(value, buf);
			if (rc != 0)
			{
				Buffer.BlockCopy(buf, 0, data, 0, buf.Length);
			}

			return rc != 0;
		}

		/// <summary>
		/// Signed twin of the uint overload with the same branches; the unchecked casts keep the
		/// bit pattern, so a half of 0xFFFFFFFF becomes -1.
		/// </summary>
		private bool FieldLong2(wbbluc value, int[] data)
		{
			if (djchhc.qblogm != wbbqdx.ivdtqr(131) && value.wgrqmx == 1)
			{
				data[0] = unchecked((int)value.wgrqmy);
				return true;
			}

			if (djchhc.qblogm == wbbqdx.ivdtqr(131) && value.wgrqmx <= 2)
			{
				int inData = value.wgrqmx;

				if (djchhc.qblogl == wbbqdx.ivdtqr(12))
				{
					if (inData == 0x0002)
					{
						data[1] = unchecked((int)(value.wgrqmy & 0xffffffff));
					}
					if (inData >= 0x0001)
					{
						data[0] = unchecked((int)(value.wgrqmy >> 32));
					}
				}
				else
				{
					if (inData == 0x0002)
					{
						data[1] = unchecked((int)(value.wgrqmy >> 32));
					}
					if (inData >= 0x0001)
					{
						data[0] = unchecked((int)(value.wgrqmy & 0xffffffff));
					}
				}

				return true;
			}

			byte[] buf = new byte[value.wgrqmx * 4];

			int rc = aakmck(value, buf);
			if (rc != 0)
			{
				Buffer.BlockCopy(buf, 0, data, 0, buf.Length);
			}

			return rc != 0;
		}

		/// <summary>
		/// A single value is always taken inline as the whole 64 bits, whatever the mode; any other
		/// count, including 0, is read through aakmck at eight bytes per value.
		/// </summary>
		private bool FieldLong8(wbbluc value, long[] data)
		{
			if (value.wgrqmx == 0x0001)
			{
				data[0] = unchecked((long)value.wgrqmy);

				return true;
			}

			byte[] buf = new byte[value.wgrqmx * 8];

			int rc = aakmck(value, buf);
			if (rc != 0)
			{
				Buffer.BlockCopy(buf, 0, data, 0, buf.Length);
			}

			return rc != 0;
		}

		private bool FieldFloat(wbbluc value, float[] data)
		{
			bool ok = false;

			// The buffer size is the count times aakmlu of the field type, while the loop below
			// consumes eight bytes per element.
			byte[] buf = new byte[value.wgrqmx * aakmlu(value.wgrqmw)];
			if (aakmck(value, buf) == 0)
			{
				return ok;
			}

			int offset = 0;
			int[] field = new int[2];

			// Each element is a numerator then a denominator read by aakmax. SRATIONAL pairs go to
			// aakmcm as signed values and others to aakmcn as unsigned. The first failed
			// conversion aborts with false, leaving the earlier elements written.
			for (int m = 0; m < value.wgrqmx; m++)
			{
				field[0] = aakmax(buf, offset);
				offset += 4;
				field[1] = aakmax(buf, offset);
				offset += 4;

				if (value.wgrqmw == TiffType.SRATIONAL)
				{
					ok = aakmcm(value, field[0], field[1], out data[m]);
				}
				else
				{
					ok = aakmcn(value, (uint)field[0], (uint)field[1], out data[m]);
				}

				if (!ok)
				{
					return false;
				}
			}

			// With a count of 0 the loop never runs and ok is still false, so an empty entry
			// reports failure.
			return ok;
		}

		#endregion
	}
}
