/*
 * Parses and checks font table records read through dasvhj (16-bit) and dasvhg (byte) readers,
 * reporting each failure through kysyoi.skgspw and returning false. dasvha runs in two modes
 * chosen by locizr: the mode with locizr clear fills the per-font arrays locjab and locjad and
 * finally sets locizx, while the mode with locizr set reads further values and checks them against
 * the nibbles saved by the first mode. dasvhb needs locizx already set, and dasvhc builds a buffer
 * for each distinct stream offset in locizd.
 */
using Newtonsoft.Json;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net.Security;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class kysyov : kysyoj
	{
		/// <summary>
		/// Reads a table whose 16-bit length must satisfy length &gt;= 68 and (length - 4) % 20 ==
		/// 0, with the font count taken as (length - 4) / 20; for example, a length of 104 gives
		/// 100 / 20 = 5 fonts. Every read failure returns false at once, and no error is reported
		/// for it here.
		/// </summary>
		private bool dasvha(byte ejq)
		{
			// Any call fails while locizx is set, and the clear-locizr mode sets it on success.
			if (this.locizx)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "There is no stream selected to read From", new object[0]);
				return false;
			}
			if (!this.locizr)
			{
				this.locizy = ejq;
			}
			ushort num;
			if (!this.dasvhj(out num))
			{
				return false;
			}
			if (num < 68)
			{
				if (!this.locizr)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Cannot find valid FontTable", new object[0]);
				}
				return false;
			}
			num -= 4;
			if (num % 20 != 0)
			{
				if (!this.locizr)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Cannot find valid FontTable", new object[0]);
				}
				return false;
			}
			ushort num2 = (ushort)(num / 20);
			if (!this.locizr && (int)num2 != (int)this.locizo)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Not all Fonts in file are available", new object[0]);
				return false;
			}
			byte b;
			if (!this.dasvhg(out b))
			{
				return false;
			}
			if (b != 4)
			{
				if (!this.locizr)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Not file HostOs Character Mapping", new object[0]);
				}
				return false;
			}
			// The clear-locizr mode passes 4 to dasvhl where the other mode reads two 16-bit
			// values and keeps them in locjaa and locizz.
			if (!this.locizr)
			{
				this.dasvhl(4);
			}
			else
			{
				ushort num3;
				if (!this.dasvhj(out num3))
				{
					return false;
				}
				if ((uint)num3 < this.locizk && (uint)num3 < this.locizn)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Non Unicode Encoding Family exceeds Charset FontFamily ID", new object[0]);
					return false;
				}
				this.locjaa = (uint)num3;
				if (!this.dasvhj(out num3))
				{
					return false;
				}
				if ((uint)num3 < this.locizj && (uint)num3 < this.locizl)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Non Unicode Encoding Family exceeds N Charsets", new object[0]);
					return false;
				}
				this.locizz = (uint)num3;
			}
			if (!this.dasvhg(out b))
			{
				return false;
			}
			// The count byte stored in the table must equal the count derived from the length.
			if ((int)b != (int)num2)
			{
				if (!this.locizr)
				{
					kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "Cannot find valid FontTable", new object[0]);
				}
				return false;
			}
			// Each font entry takes three bytes, so the loop reads 3 * num2 bytes in total.
			for (ushort num4 = 0; num4 < num2; num4 += 1)
			{
				if (!this.dasvhg(out b))
				{
					return false;
				}
				if (!this.locizr)
				{
					this.locjab[(int)num4] = b;
				}
				if (!this.dasvhg(out b))
				{
					return false;
				}
				if (!this.locizr)
				{
					// The second byte of the first entry is split into a high nibble (lociyy) and
					// a low nibble (lociyz). locizs stays clear only when both nibbles are 1 or 9
					// and locjbo is false, or when both nibbles are 4.
					if (num4 == 0)
					{
						this.lociyy = (byte)(b >> 4);
						this.lociyz = (byte)(b & 15);
						bool matched = (this.lociyy == 1 || this.lociyy == 9) && (this.lociyz == 1 || this.lociyz == 9) && !this.locjbo;
						bool paired = this.lociyy == 4 && this.lociyz == 4;
						if (!matched && !paired)
						{
							this.locizs = true;
						}
					}
					else if (b != 1396)
					{
						this.locizs = true;
					}
				}
				else
				{
					this.locjac[(int)num4] = b;
					if (!this.locizs)
					{
						if (num4 != 0)
						{
							if (b != 1396)
							{
								kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "First character set must be identical to that used to store multi-byte character sequences", new object[0]);
								return false;
							}
						}
						else if ((int)b != ((int)this.lociyy << 4 | (int)this.lociyz))
						{
							kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontTableMap", "First character set must be identical to that used to store multi-byte character sequences", new object[0]);
							return false;
						}
					}
				}
				if (!this.dasvhg(out b))
				{
					return false;
				}
				if (!this.locizr)
				{
					this.locjad[(int)num4] = b;
				}
			}
			if (!this.locizr)
			{
				this.locizx = true;
			}
			return true;
		}

		private bool dasvhb()
		{
			if (!this.locizx)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getCharsetFontMap", "Not all Fonts in file are available", new object[0]);
				return false;
			}
			ushort num;
			if (!this.dasvhj(out num))
			{
				return false;
			}
			// The length must equal 99 + 9 * locizq; for example, locizq = 3 needs 126.
			if ((int)num != 99 + (int)this.locizq * 9)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getCharsetFontMap", "Not all Fonts in file are available", new object[0]);
				return false;
			}
			byte b;
			if (!this.dasvhg(out b))
			{
				return false;
			}
			if (b != this.locizq)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getCharsetFontMap", "Not all Fonts in file are available", new object[0]);
				return false;
			}
			for (byte b2 = 0; b2 < this.locizq; b2 += 1)
			{
				if (!this.dasvhg(out b))
				{
					return false;
				}
				// Each pair is written at locizp + b2, so locizp sets the first slot filled in
				// locjae and locjaf.
				this.locjae[(int)(this.locizp + b2)] = b;
				if (!this.dasvhg(out b))
				{
					return false;
				}
				this.locjaf[(int)(this.locizp + b2)] = b;
			}
			this.dasvhl(20);
			return true;
		}

		private bool dasvhc()
		{
			// A nonzero first offset also keeps the else branch below from reading index -1 when b
			// is 0.
			if (this.locizd[0] == 0U)
			{
				kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontInformation", "There is no stream selected to read From", new object[0]);
				return false;
			}
			this.locjbg = false;
			for (byte b = 0; b < this.locizo; b += 1)
			{
				// Only a nonzero offset that differs from the one before gets its own buffer. The
				// inner loop stops before b - 1 because an equal neighbour takes the else branch.
				if (this.locizd[(int)b] != 0U && (b == 0 || this.locizd[(int)b] != this.locizd[(int)(b - 1)]))
				{
					for (byte b2 = 0; b2 < b - 1; b2 += 1)
					{
						if (this.locizd[(int)b] == this.locizd[(int)b2])
						{
							kysyoi.skgspw(this.locivq, this.locivq.glotbn, "getFontInformation", "Font Description Missing", new object[0]);
							return false;
						}
					}
					byte[] array = new byte[59];
					array[0] = 27;
					array[1] = 217;
					array[4] = b;
					array[9] = 0;
					array[20] = 191;
					kysyoq kysyoq = this.locivq.skgsoi();
					kysyoq.lhieoq(this.locivq.glotbn, this.locizd[(int)b], SeekOrigin.Begin);
					// The read must return exactly 28, otherwise the method fails before locizt is
					// stored.
					if (kysyoq.lhieoo(this.locivq.glotbn, array, 29, 28) != 28)
					{
						return false;
					}
					this.locizt[(int)b] = array;
					this.locjad[(int)b] = b;
				}
				else
				{
					// A zero or repeated offset reuses the previous font's locjad value.
					this.locjad[(int)b] = this.locjad[(int)(b - 1)];
				}
			}
			return true;
		}
	}
}
