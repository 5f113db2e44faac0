/*
 * Appends strip data to an output stream and keeps a registry of codecs, plus small static
 * helpers. aakmgz writes a buffer into one strip, choosing a start position on first use and
 * growing the per-strip offset and byte-count arrays held in djchgk. aakmha flushes the pending
 * buffer djchgr through aakmgz. Codec lookup searches the linked list rooted at djchhr before the
 * null-terminated array djchhq, so aakmhh, aakmhi, aakmhg, aakmhj and aakmhk all depend on that
 * order. aakmhq releases resources in a fixed sequence, and Dispose goes through aakmet.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wbbltm : IDisposable
	{
		/// <summary>
		/// Fills selected slots of a fresh array with value shifted right by different amounts, the
		/// same shifts aakmhd, aakmhe and aakmhf undo, then writes the array through aakmgp and
		/// returns its result.
		/// </summary>
		private bool aakmgv(int value)
		{
			byte[] array = new byte[wbbqdx.ivdtqr(10)];
			array[wbbqdx.ivdtqr(3)] = (byte)value;
			array[wbbqdx.ivdtqr(2)] = (byte)(value >> wbbqdx.ivdtqr(4));
			array[wbbqdx.ivdtqr(9)] = (byte)(value >> wbbqdx.ivdtqr(78));
			array[wbbqdx.ivdtqr(20)] = (byte)(value >> wbbqdx.ivdtqr(105));
			return this.aakmgp(array, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(10));
		}

		private bool aakmgx(int strip)
		{
			if (this.aakmbq(strip))
			{
				return this.djchgk.pnhkkx == wbbqdx.ivdtqr(3);
			}
			return wbbqdx.ivdtqr(3) != 0;
		}

		/// <summary>
		/// The count pnhkmc is raised last because both Array.Clear calls use the old count as the
		/// start of the newly added tail.
		/// </summary>
		private bool aakmgy(int delta)
		{
			ulong[] newOffsets = aakmew(this.djchgk.pnhkmd, this.djchgk.pnhkmc, this.djchgk.pnhkmc + delta);
			ulong[] newByteCounts = aakmew(this.djchgk.pnhkme, this.djchgk.pnhkmc, this.djchgk.pnhkmc + delta);
			this.djchgk.pnhkmd = newOffsets;
			this.djchgk.pnhkme = newByteCounts;
			Array.Clear(this.djchgk.pnhkmd, this.djchgk.pnhkmc, delta);
			Array.Clear(this.djchgk.pnhkme, this.djchgk.pnhkmc, delta);
			this.djchgk.pnhkmc += delta;
			return wbbqdx.ivdtqr(2) != 0;
		}

		private bool aakmgz(int strip, byte[] buffer, int offset, long count)
		{
			// A start position is chosen only when the strip has no offset yet or the running
			// position djchhg is zero; otherwise bytes follow wherever the stream already is.
			if (this.djchgk.pnhkmd[strip] == 0UL || this.djchhg == 0UL)
			{
				// The old location is reused only when its recorded byte count can hold count
				// bytes.
				if (this.djchgk.pnhkme[strip] != 0UL && this.djchgk.pnhkmd[strip] != 0UL && this.djchgk.pnhkme[strip] >= (ulong)count)
				{
					if (!this.aakmfv((long)this.djchgk.pnhkmd[strip]))
					{
						aakmkw(this, this.djchgv, wbbqea.ivdtrb("", 59031), wbbqea.ivdtrb("", 61507), new object[]
						{
							this.djchgl
						});
						return wbbqdx.ivdtqr(3) != 0;
					}
				}
				else
				{
					// Data that does not fit is placed at the stream end, and the strip's offset
					// moves there.
					this.djchgk.pnhkmd[strip] = (ulong)this.aakmfi(wbbqdx.ivdtqr(3), SeekOrigin.End);
				}
				this.djchhg = this.djchgk.pnhkmd[strip];
				// The byte count restarts so the addition below counts only bytes written from the
				// new start.
				this.djchgk.pnhkme[strip] = (ulong)wbbqdx.ivdtqr(3);
			}
			if (!this.aakmgp(buffer, offset, (int)count))
			{
				aakmkw(this, this.djchgv, wbbqea.ivdtrb("", 59031), wbbqea.ivdtrb("", 59306), new object[]
				{
					this.djchgl
				});
				return wbbqdx.ivdtqr(3) != 0;
			}
			// Both the shared position and this strip's byte count advance, so a following call
			// continues the same strip.
			this.djchhg += (ulong)count;
			this.djchgk.pnhkme[strip] += (ulong)count;
			return wbbqdx.ivdtqr(2) != 0;
		}

		internal bool aakmha()
		{
			// With nothing pending, no write happens.
			if (this.djchgu > wbbqdx.ivdtqr(3))
			{
				// aakmmk transforms the buffer only when aakmbf rejects pnhkli and the flag bit
				// from ivdtqr(17) is not fully set in djchgi.
				if (!this.aakmbf(this.djchgk.pnhkli) && ((int)this.djchgi & wbbqdx.ivdtqr(17)) != wbbqdx.ivdtqr(17))
				{
					this.aakmmk(this.djchgr, this.djchgu);
				}
				if (!this.aakmgz(this.aakmjd() ? this.djchgn : this.djchgm, this.djchgr, wbbqdx.ivdtqr(3), (long)this.djchgu))
				{
					// On failure djchgu and djchgt keep their values, so the pending bytes stay in
					// djchgr.
					return wbbqdx.ivdtqr(3) != 0;
				}
				this.djchgu = wbbqdx.ivdtqr(3);
				this.djchgt = wbbqdx.ivdtqr(3);
			}
			return wbbqdx.ivdtqr(2) != 0;
		}

		public static string aakmhb()
		{
			// Invariant culture keeps the formatted text independent of the current culture.
			return string.Format(CultureInfo.InvariantCulture, wbbqea.ivdtrb("", 62213), wbbltm.igvfpc);
		}

		public static string igvfpc
		{
			get
			{
				// Splits the executing assembly's full name on one character, then splits the
				// selected piece on another.
				return Assembly.GetExecutingAssembly().FullName.Split(new char[]
				{
					(char)wbbqdx.ivdtqr(95)
				})[wbbqdx.ivdtqr(2)].Split(new char[]
				{
					(char)wbbqdx.ivdtqr(94)
				})[wbbqdx.ivdtqr(2)];
			}
		}

		public static int aakmhc(int rgba)
		{
			return rgba & wbbqdx.ivdtqr(27);
		}

		public static int aakmhd(int rgba)
		{
			return rgba >> wbbqdx.ivdtqr(4) & wbbqdx.ivdtqr(27);
		}

		public static int aakmhe(int rgba)
		{
			return rgba >> wbbqdx.ivdtqr(78) & wbbqdx.ivdtqr(27);
		}

		public static int aakmhf(int rgba)
		{
			return rgba >> wbbqdx.ivdtqr(105) & wbbqdx.ivdtqr(27);
		}

		public wbbltn aakmhg(wbblsp scheme)
		{
			// The registered list is searched first, so a codec added with aakmhh overrides a
			// built-in entry with the same scheme.
			for (wbbltm.vinhra node = this.djchhr; node != null; node = node.wheokk)
			{
				if (node.wheokl.vadkfh == scheme)
				{
					return node.wheokl;
				}
			}
			// djchhq must end with a null entry, or this loop runs past its end.
			for (int i = wbbqdx.ivdtqr(3); this.djchhq[i] != null; i += wbbqdx.ivdtqr(2))
			{
				wbbltn result;
				if ((result = this.djchhq[i]).vadkfh == scheme)
				{
					return result;
				}
			}
			return null;
		}

		public void aakmhh(wbbltn codec)
		{
			if (codec == null)
			{
				throw new ArgumentNullException(wbbqea.ivdtrb("", 61655));
			}
			wbbltm.vinhra vinhra = new wbbltm.vinhra();
			vinhra.wheokk = this.djchhr;
			vinhra.wheokl = codec;
			// New codecs go to the head, so the latest registration wins and duplicates are
			// allowed.
			this.djchhr = vinhra;
		}

		public void aakmhi(wbbltn codec)
		{
			// An empty list returns silently, while a codec not found in a non-empty list is
			// reported through aakmkw.
			if (this.djchhr == null)
			{
				return;
			}
			if (this.djchhr.wheokl == codec)
			{
				this.djchhr = this.djchhr.wheokk;
				return;
			}
			for (wbbltm.vinhra vinhra = this.djchhr; vinhra != null; vinhra = vinhra.wheokk)
			{
				if (vinhra.wheokk != null && vinhra.wheokk.wheokl == codec)
				{
					vinhra.wheokk = vinhra.wheokk.wheokk;
					return;
				}
			}
			aakmkw(this, wbbqdx.ivdtqr(3), wbbqea.ivdtrb("", 57957), wbbqea.ivdtrb("", 58442), new object[]
			{
				codec.vadkfi
			});
		}

		public bool aakmhj(wbblsp scheme)
		{
			wbbltn codec = this.aakmhg(scheme);
			if (codec == null)
			{
				return wbbqdx.ivdtqr(3) != 0;
			}
			// Either flag qualifies the codec; a missing codec gives the same result as one with
			// neither flag.
			if (codec.xhpksf)
			{
				return wbbqdx.ivdtqr(2) != 0;
			}
			if (codec.xhpksg)
			{
				return wbbqdx.ivdtqr(2) != 0;
			}
			return wbbqdx.ivdtqr(3) != 0;
		}

		public wbbltn[] aakmhk()
		{
			// Counts first, then fills, so both passes must apply the same aakmhj filter or the
			// array size will not match.
			int num = wbbqdx.ivdtqr(3);
			for (int i = wbbqdx.ivdtqr(3); this.djchhq[i] != null; i += wbbqdx.ivdtqr(2))
			{
				// aakmhj looks up by scheme, so a registered codec with the same scheme decides
				// whether this built-in entry is included.
				if (this.aakmhj(this.djchhq[i].vadkfh))
				{
					num += wbbqdx.ivdtqr(2);
				}
			}
			for (wbbltm.vinhra vinhra = this.djchhr; vinhra != null; vinhra = vinhra.wheokk)
			{
				num += wbbqdx.ivdtqr(2);
			}
			wbbltn[] codecs = new wbbltn[num];
			int num2 = wbbqdx.ivdtqr(3);
			for (wbbltm.vinhra vinhra2 = this.djchhr; vinhra2 != null; vinhra2 = vinhra2.wheokk)
			{
				codecs[num2++] = vinhra2.wheokl;
			}
			for (int i = wbbqdx.ivdtqr(3); this.djchhq[i] != null; i += wbbqdx.ivdtqr(2))
			{
				if (this.aakmhj(this.djchhq[i].vadkfh))
				{
					codecs[num2++] = this.djchhq[i];
				}
			}
			return codecs;
		}

		public static byte[] aakmhl(byte[] array, int size)
		{
			// The new array starts zeroed, so a shorter or null input leaves the tail zero and a
			// longer one is cut at size.
			byte[] result = new byte[size];
			if (array != null)
			{
				Buffer.BlockCopy(array, wbbqdx.ivdtqr(3), result, wbbqdx.ivdtqr(3), Math.Min(array.Length, size));
			}
			return result;
		}

		public static int[] aakmhm(int[] array, int size)
		{
			int[] result = new int[size];
			if (array != null)
			{
				// Buffer.BlockCopy counts bytes, not elements, so the length is scaled by
				// ivdtqr(10).
				Buffer.BlockCopy(array, wbbqdx.ivdtqr(3), result, wbbqdx.ivdtqr(3), Math.Min(array.Length, size) * wbbqdx.ivdtqr(10));
			}
			return result;
		}

		public static int aakmhn(short[] first, short[] second, int count)
		{
			for (int i = wbbqdx.ivdtqr(3); i < count; i += wbbqdx.ivdtqr(2))
			{
				if (first[i] != second[i])
				{
					// Widening to int before subtracting avoids overflow: 32767 against -32768
					// gives 65535.
					return (int)first[i] - (int)second[i];
				}
			}
			return wbbqdx.ivdtqr(3);
		}

		public static wbbltm aakmho(string fileName, string mode)
		{
			return wbbltm.aakmao(fileName, mode, null, null);
		}

		public static wbbltm aakmhp(string name, string mode, object clientData, wbbltu stream)
		{
			return wbbltm.aakmaq(name, mode, clientData, stream, null, null);
		}

		public void aakmhq()
		{
			// aakmic runs before djchgv is released and before djchhu is closed.
			this.aakmic();
			this.djchhv.xgpxnu(this.djchgv);
			if (this.djchhu != null)
			{
				this.djchhu.Close();
			}
		}

		public void Dispose()
		{
			this.aakmet(wbbqdx.ivdtqr(2) != 0);
			GC.SuppressFinalize(this);
		}

		public int aakmhr()
		{
			return this.djchgk.pnhkmo;
		}

		public int aakmhs(int index)
		{
			if (index < wbbqdx.ivdtqr(3))
			{
				return -1;
			}
			if (index >= this.djchgk.pnhkmo)
			{
				return -1;
			}
			// Indices outside the range below pnhkmo give -1; otherwise unboxing Tag throws if it
			// does not hold an int.
			return (int)this.djchgk.pnhkmp[index].jqiqmi.Tag;
		}
	}
}
