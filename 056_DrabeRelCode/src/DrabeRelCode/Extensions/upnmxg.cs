/*
 * Builds directory records in the upnmxg stream and links each new one onto a chain of offsets,
 * plus helpers for codec selection, write dispatch, array resizing and disposal. Every read and
 * write goes through a tsotfj seek first, so the order of seeks and writes sets the layout. Flag
 * bit qvqupb(51) in nlpccm makes tsotlw/tsotlx/tsotlz transform each value before it is written or
 * after it is read. nlpcdg.myfkmi == qvqupb(130) picks the ulong/long readers and writers (tsotfp,
 * tsotgx) over the uint/int ones (tsotfo, tsotgw). Each failing step calls tsotkx and returns the
 * qvqupb(3)-based flag; full success returns the qvqupb(2)-based flag.
 */
using BitMiracle.LibTiff.Classic;
using System;
using System.IO;
namespace DrabeRelCode.Extensions
{
	internal sealed partial class upnmxg : IDisposable
	{
		private bool tsotet()
		{
			// nlpccn comes from the position tsotfj returns, plus qvqupb(2) and masked with
			// qvqupb(0).
			this.nlpccn = (ulong)this.tsotfj(upnrho.qvqupb(3), (SeekOrigin)upnrho.qvqupb(9)) + (ulong)upnrho.qvqupb(2) & (ulong)upnrho.qvqupb(0);
			// Above 4294967295 the offset no longer fits 32 bits; unless flag qvqupb(59) is set,
			// tsotdt must succeed, and nlpccn is then computed again from a fresh tsotfj call.
			if (this.nlpccn > 4294967295uL && ((int)this.nlpccm & upnrho.qvqupb(59)) != upnrho.qvqupb(59))
			{
				if (!this.tsotdt())
				{
					return upnrho.qvqupb(3) != 0;
				}
				this.nlpccn = (ulong)this.tsotfj(upnrho.qvqupb(3), (SeekOrigin)upnrho.qvqupb(9)) + (ulong)upnrho.qvqupb(2) & (ulong)upnrho.qvqupb(0);
			}
			// The transform below changes only this copy, so nlpccn, which may be stored into
			// myfkmj, keeps its untransformed value.
			ulong directoryOffset = this.nlpccn;
			if (((int)this.nlpccm & upnrho.qvqupb(51)) == upnrho.qvqupb(51))
			{
				this.tsotlz(ref directoryOffset, this.nlpcdg.myfkmi == upnrho.qvqupb(130), upnrho.qvqupb(3) != 0);
			}
			if (((int)this.nlpccm & upnrho.qvqupb(57)) == upnrho.qvqupb(57))
			{
				// With flag qvqupb(57) set, the offset goes to the slot at nlpcdn instead of
				// walking the chain. nlpcdm counts the slots left: the last one ANDs nlpccm with
				// qvqupb(2616), which can only clear bits; otherwise nlpcdn moves on by
				// qvqupb(10).
				this.tsotfj((long)this.nlpcdn, (SeekOrigin)upnrho.qvqupb(3));
				if (!this.tsotgv((long)directoryOffset, this.nlpcdg.myfkmi == upnrho.qvqupb(130)))
				{
					object[] args = new object[upnrho.qvqupb(2)];
					args[upnrho.qvqupb(3)] = this.nlpcck;
					tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 59147), args);
					return upnrho.qvqupb(3) != 0;
				}
				this.nlpcdm = (short)(this.nlpcdm - upnrho.qvqupb(2));
				if (this.nlpcdm == 0)
				{
					this.nlpccm = (upnmxk)((int)this.nlpccm & upnrho.qvqupb(2616));
				}
				else
				{
					this.nlpcdn += (ulong)upnrho.qvqupb(10);
				}
				return upnrho.qvqupb(2) != 0;
			}
			// No first directory recorded yet: the new offset becomes myfkmj and is written at the
			// fixed position qvqupb(10) or qvqupb(4), depending on the int or long writer.
			if (this.nlpcdg.myfkmj == 0uL)
			{
				this.nlpcdg.myfkmj = this.nlpccn;
				if (this.nlpcdg.myfkmi != upnrho.qvqupb(130))
				{
					this.tsotfj(upnrho.qvqupb(10), (SeekOrigin)upnrho.qvqupb(3));
					if (!this.tsotgw((int)directoryOffset))
					{
						tsotkx(this, this.nlpccz, this.nlpcck, upnrhr.qvqupl("", 60425), new object[upnrho.qvqupb(3)]);
						return upnrho.qvqupb(3) != 0;
					}
				}
				else
				{
					this.tsotfj(upnrho.qvqupb(4), (SeekOrigin)upnrho.qvqupb(3));
					if (!this.tsotgx((long)directoryOffset))
					{
						tsotkx(this, this.nlpccz, this.nlpcck, upnrhr.qvqupl("", 60425), new object[upnrho.qvqupb(3)]);
						return upnrho.qvqupb(3) != 0;
					}
				}
				return upnrho.qvqupb(2) != 0;
			}
			// Walks the chain from myfkmj: reads the entry count, skips entryCount times lyoiyx
			// bytes of entries, then reads the next link. It stops at a zero link, leaving the
			// stream just past the last link.
			ulong nextDirectory = this.nlpcdg.myfkmj;
			do
			{
				ulong entryCount;
				if (!this.tsotfw((long)nextDirectory) || !this.tsotfn(out entryCount, this.nlpcdg.myfkmi == upnrho.qvqupb(130)))
				{
					tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 59947), new object[upnrho.qvqupb(3)]);
					return upnrho.qvqupb(3) != 0;
				}
				if (((int)this.nlpccm & upnrho.qvqupb(51)) == upnrho.qvqupb(51))
				{
					this.tsotlz(ref entryCount, this.nlpcdg.myfkmi == upnrho.qvqupb(130), upnrho.qvqupb(2) != 0);
				}
				// The skip uses the count after its transform, so the byte order matches what
				// tsotfn read.
				this.tsotfj((long)entryCount * upnmxw.lyoiyx(this.nlpcdg.myfkmi == upnrho.qvqupb(130)), (SeekOrigin)upnrho.qvqupb(2));
				if (this.nlpcdg.myfkmi == upnrho.qvqupb(130))
				{
					if (!this.tsotfp(out nextDirectory))
					{
						tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 62553), new object[upnrho.qvqupb(3)]);
						return upnrho.qvqupb(3) != 0;
					}
				}
				else
				{
					uint nextDirectory32;
					if (!this.tsotfo(out nextDirectory32))
					{
						tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 62553), new object[upnrho.qvqupb(3)]);
						return upnrho.qvqupb(3) != 0;
					}
					nextDirectory = nextDirectory32;
				}
				if (((int)this.nlpccm & upnrho.qvqupb(51)) == upnrho.qvqupb(51))
				{
					this.tsotlz(ref nextDirectory, this.nlpcdg.myfkmi == upnrho.qvqupb(130), upnrho.qvqupb(3) != 0);
				}
			}
			while (nextDirectory != 0uL);
			// Steps back over the last link, qvqupb(10) bytes for the int writer or qvqupb(4) for
			// the long writer, the same pairing as the first-directory case, and overwrites it
			// with the new offset.
			long position = this.tsotfj(upnrho.qvqupb(3), (SeekOrigin)upnrho.qvqupb(2));
			if (this.nlpcdg.myfkmi != upnrho.qvqupb(130))
			{
				this.tsotfj(position - upnrho.qvqupb(10), (SeekOrigin)upnrho.qvqupb(3));
				if (!this.tsotgw((int)directoryOffset))
				{
					tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 57357), new object[upnrho.qvqupb(3)]);
					return upnrho.qvqupb(3) != 0;
				}
			}
			else
			{
				this.tsotfj(position - upnrho.qvqupb(4), (SeekOrigin)upnrho.qvqupb(3));
				if (!this.tsotgx((long)directoryOffset))
				{
					tsotkx(this, this.nlpccz, upnrhr.qvqupl("", 60151), upnrhr.qvqupl("", 57357), new object[upnrho.qvqupb(3)]);
					return upnrho.qvqupb(3) != 0;
				}
			}
			return upnrho.qvqupb(2) != 0;
		}

		private upnmxg()
		{
			this.nlpccz = upnrho.qvqupb(3);
			this.nlpcda = (upnmxg.jvwdfh)upnrho.qvqupb(3);
			// nlpcbt is static: it is created only by the first instance that finds it null, and
			// all later instances share it.
			this.tsotbf();
			this.nlpcdw = new upnmxm();
			if (upnmxg.nlpcbt == null)
			{
				upnmxg.nlpcbt = new upnmxi();
			}
		}

		private void tsoteu(bool disposing)
		{
			// nlpcdx makes repeated calls no-ops. tsothr and nlpcdy are touched only when
			// disposing, but the flag is set either way.
			if (this.nlpcdx)
			{
				return;
			}
			if (disposing)
			{
				this.tsothr();
				if (this.nlpcdy != null)
				{
					this.nlpcdy.Dispose();
				}
			}
			this.nlpcdx = (upnrho.qvqupb(2) != 0);
		}

		private bool tsotev(out long directoryOffset)
		{
			// When nlpccl is zero, returns the success flag and leaves the offset at -1.
			directoryOffset = -1L;
			if (this.nlpccl == 0)
			{
				return upnrho.qvqupb(2) != 0;
			}
			int fieldCount = upnrho.qvqupb(3);
			// Each tag that tsotbs reports, other than qvqupb(154), adds qvqupb(9) entries if
			// below qvqupb(29) and qvqupb(2) otherwise. nlpcco.ghlpvo entries are added after the
			// loop.
			for (int tag = upnrho.qvqupb(3); tag <= upnrho.qvqupb(279); tag += upnrho.qvqupb(2))
			{
				if (this.tsotbs(tag) && tag != upnrho.qvqupb(154))
				{
					fieldCount += ((tag < upnrho.qvqupb(29)) ? upnrho.qvqupb(9) : upnrho.qvqupb(2));
				}
			}
			fieldCount += this.nlpcco.ghlpvo;
			int directorySize = fieldCount * upnmxw.lyoiyx(this.nlpcdg.myfkmi == upnrho.qvqupb(130));
			upnmxw[] entries = new upnmxw[fieldCount];
			this.nlpccn = (ulong)this.tsotfj(upnrho.qvqupb(3), (SeekOrigin)upnrho.qvqupb(9)) + (ulong)upnrho.qvqupb(2) & (ulong)upnrho.qvqupb(0);
			// nlpcdl lies past nlpccn by qvqupb(9), the directory bytes and qvqupb(10). If its
			// bits under qvqupb(2) are nonzero, qvqupb(2) is added before seeking there.
			this.nlpcdl = this.nlpccn + (ulong)upnrho.qvqupb(9) + (ulong)directorySize + (ulong)upnrho.qvqupb(10);
			if (((long)this.nlpcdl & upnrho.qvqupb(2)) != 0L)
			{
				this.nlpcdl += (ulong)upnrho.qvqupb(2);
			}
			this.tsotfj((long)this.nlpcdl, (SeekOrigin)upnrho.qvqupb(3));
			int[] fieldBits = new int[upnrho.qvqupb(10)];
			// tsotdo marks only this local copy, so nlpcco.ghlptv is left unchanged.
			// Buffer.BlockCopy counts qvqupb(74) in bytes.
			Buffer.BlockCopy(this.nlpcco.ghlptv, upnrho.qvqupb(3), fieldBits, upnrho.qvqupb(3), upnrho.qvqupb(74));
			int fieldIndex = upnrho.qvqupb(3);
			for (int remaining = this.nlpcdr; remaining > upnrho.qvqupb(3); remaining -= upnrho.qvqupb(2), fieldIndex += upnrho.qvqupb(2))
			{
				upnmxj field = this.nlpcdq[fieldIndex];
				// Fields with tag qvqupb(154) are kept only if one of the nlpcco.ghlpvp entries
				// holds that same object by reference. Other fields are kept only while tsotdp
				// still accepts their tag, and are then marked.
				if (field.gkqlms == upnrho.qvqupb(154))
				{
					bool isCustom = upnrho.qvqupb(3) != 0;
					for (int customIndex = upnrho.qvqupb(3); customIndex < this.nlpcco.ghlpvo; customIndex += upnrho.qvqupb(2))
					{
						isCustom |= (object)this.nlpcco.ghlpvp[customIndex].lfklqp == (object)field;
					}
					if (!isCustom)
					{
						continue;
					}
				}
				else if (!tsotdp(fieldBits, field.gkqlms))
				{
					continue;
				}
				if (field.gkqlms != upnrho.qvqupb(154))
				{
					tsotdo(fieldBits, field.gkqlms);
				}
			}
			short entryCount = (short)fieldCount;
			directoryOffset = (long)this.nlpcdc;
			// The count and offset are transformed too, but the offset passes through int, so it
			// is narrowed before tsotlx.
			if (((int)this.nlpccm & upnrho.qvqupb(51)) == upnrho.qvqupb(51))
			{
				for (int entryIndex = upnrho.qvqupb(3); entryIndex < entryCount; entryIndex += upnrho.qvqupb(2))
				{
					upnmxw entry = entries[entryIndex];
					short value = (short)(int)entry.ilmntb;
					this.tsotlw(ref value);
					entry.ilmntb = (TiffTag)(ushort)value;
					value = (short)entry.ilmntc;
					this.tsotlw(ref value);
					entry.ilmntc = (TiffType)value;
					this.tsotlx(ref entry.ilmntd);
					this.tsotlz(ref entry.ilmnte, this.nlpcdg.myfkmi == upnrho.qvqupb(130), upnrho.qvqupb(3) != 0);
				}
				entryCount = (short)fieldCount;
				this.tsotlw(ref entryCount);
				int offset = (int)directoryOffset;
				this.tsotlx(ref offset);
				directoryOffset = offset;
			}
			this.tsotfj((long)this.nlpccn, (SeekOrigin)upnrho.qvqupb(3));
			if (!this.tsotgt(entryCount))
			{
				tsotkx(this, this.nlpccz, this.nlpcck, upnrhr.qvqupl("", 61111), new object[upnrho.qvqupb(3)]);
				return upnrho.qvqupb(3) != 0;
			}
			// directorySize divided by lyoiyx gives back fieldCount, for example 10 entries at s
			// bytes each give 10s bytes, and 10s / s = 10.
			if (!this.tsotgs(entries, directorySize / upnmxw.lyoiyx(this.nlpcdg.myfkmi == upnrho.qvqupb(130)), this.nlpcdg.myfkmi == upnrho.qvqupb(130)))
			{
				tsotkx(this, this.nlpccz, this.nlpcck, upnrhr.qvqupl("", 58767), new object[upnrho.qvqupb(3)]);
				return upnrho.qvqupb(3) != 0;
			}
			if (!this.tsotgw((int)directoryOffset))
			{
				tsotkx(this, this.nlpccz, this.nlpcck, upnrhr.qvqupl("", 61930), new object[upnrho.qvqupb(3)]);
				return upnrho.qvqupb(3) != 0;
			}
			return upnrho.qvqupb(2) != 0;
		}

		/// <summary>
		/// Returns a new array of newSize holding the first min(oldSize, newSize) values. A null
		/// buffer gives an all-zero array, and a negative newSize throws. The byte count is count
		/// times qvqupb(10) because Buffer.BlockCopy measures in bytes.
		/// </summary>
		internal static ulong[] tsotex(ulong[] buffer, int oldSize, int newSize)
		{
			ulong[] result = new ulong[newSize];
			if (buffer != null)
			{
				int count = System.Math.Min(oldSize, newSize);
				Buffer.BlockCopy(buffer, upnrho.qvqupb(3), result, upnrho.qvqupb(3), count * upnrho.qvqupb(10));
			}
			return result;
		}

		/// <summary>
		/// Same resize as tsotex, but Array.Copy counts in elements rather than bytes.
		/// </summary>
		internal static upnmxj[] tsotey(upnmxj[] buffer, int oldSize, int newSize)
		{
			upnmxj[] result = new upnmxj[newSize];
			if (buffer != null)
			{
				int count = System.Math.Min(oldSize, newSize);
				Array.Copy(buffer, result, count);
			}
			return result;
		}

		internal static upnmxx[] tsotez(upnmxx[] buffer, int oldSize, int newSize)
		{
			upnmxx[] result = new upnmxx[newSize];
			if (buffer != null)
			{
				int count = System.Math.Min(oldSize, newSize);
				Array.Copy(buffer, result, count);
			}
			return result;
		}

		internal bool tsotfa(upnmwj scheme)
		{
			// If tsothh finds no codec for the scheme, nlpcdu[qvqupb(3)] is used. The chosen codec
			// supplies nlpcdp, becomes nlpcct, and its yecxmr result is returned.
			upnmxh codec = this.tsothh(scheme);
			if (codec == null)
			{
				codec = this.nlpcdu[upnrho.qvqupb(3)];
			}
			this.nlpcdp = codec.yifrvp;
			this.nlpccm = (upnmxk)((int)this.nlpccm & upnrho.qvqupb(2617));
			this.nlpcct = codec;
			return codec.yecxmr();
		}

		private void tsotfb(byte[] data, int offset, int count)
		{
			upnmxg.jvwdfh mode = this.nlpcda;
			// nlpcda minus qvqupb(2) picks one of four writers. Any other value writes nothing and
			// reports nothing.
			switch ((int)mode - upnrho.qvqupb(2))
			{
			case 0:
				this.tsotgd(data, offset, count);
				return;
			case 1:
				this.tsotge(data, offset, count);
				return;
			case 2:
				this.tsotgf(data, offset, count);
				return;
			case 3:
				this.tsotgg(data, offset, count);
				return;
			}
		}

		private static bool tsotfc(ref int flags, upnmxw[] entries, ulong count)
		{
			// Only when flags masked by qvqupb(247) equals qvqupb(48) are the entries scanned.
			if ((flags & upnrho.qvqupb(247)) == upnrho.qvqupb(48))
			{
				for (ulong index = (ulong)upnrho.qvqupb(3); index < count; index += (ulong)upnrho.qvqupb(2))
				{
					TiffTag tag = entries[index].ilmntb;
					// (uint)(tag - a) <= b tests a <= tag <= a + b in one comparison, since tags
					// below a wrap to huge values. With a = 10 and b = 5, tag 12 gives 2 and is in
					// range, while tag 8 gives 4294967294 and is not. The first match sets flags
					// to qvqupb(73) and returns.
					if ((uint)((int)tag - upnrho.qvqupb(53)) <= (uint)upnrho.qvqupb(20) || (uint)((int)tag - upnrho.qvqupb(2618)) <= (uint)upnrho.qvqupb(10))
					{
						flags = upnrho.qvqupb(73);
						return upnrho.qvqupb(2) != 0;
					}
				}
			}
			return upnrho.qvqupb(3) != 0;
		}
	}
}
