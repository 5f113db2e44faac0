/*
 * Stores one of three alternatives in a single value field. The alternative is chosen by the tag
 * of a wbbnoh during parsing, or by which public constructor is called. wdtfjg and ywlppu both
 * recover the alternative from the runtime type of the value rather than from a stored tag.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboav : wbbnnt, wbbnqm
	{
		/// <summary>
		/// These constants match the case labels 0, 1 and 2 handled in the private constructor.
		/// </summary>
		public const int weyoxn = 0;

		public const int weyoxo = 1;

		public const int weyoxp = 2;

		private readonly wbbnnt value;

		public static wbboav bfumbt(object source)
		{
			wbboav existing = source as wbboav;
			if (existing != null)
			{
				return existing;
			}
			if (source is wbbnoh)
			{
				return new wbboav((wbbnoh)source);
			}
			// Only an existing wbboav or a wbbnoh is accepted; the exception message is built from
			// the source's wbblwx.efqhid text.
			throw new ArgumentException(wbbqea.ivdtrb("", 63389) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 63349));
		}

		private wbboav(wbbnoh tagged)
		{
			// Tag 0 is parsed from the inner object, while tags 1 and 2 are parsed from the tagged
			// item itself. Any other tag throws.
			switch (tagged.spvvnq)
			{
				case 0:
					value = wbboas.ljftsk(tagged.hjgpdt());
					break;
				case 1:
					value = wbbnnz.qmvofu(tagged, wbbqdx.ivdtqr(3) != 0);
					break;
				case 2:
					value = wbbnpg.ubluoi(tagged, wbbqdx.ivdtqr(3) != 0);
					break;
				default:
					throw new ArgumentException(wbbqea.ivdtrb("", 63285) + tagged.spvvnq.ToString(), wbbqea.ivdtrb("", 58093));
			}
		}

		public wbboav(wbboas item)
		{
			value = item;
		}

		public wbboav(wbbnnz item)
		{
			value = item;
		}

		public wbboav(bool flag)
		{
			value = wbbnpg.ubluoh(flag);
		}

		/// <summary>
		/// The number is derived from the value's type, so the bool constructor and tag 2 both
		/// report ivdtqr(9).
		/// </summary>
		public int wdtfjg
		{
			get
			{
				if (value is wbboas)
				{
					return wbbqdx.ivdtqr(3);
				}
				if (value is wbbnnz)
				{
					return wbbqdx.ivdtqr(2);
				}
				return wbbqdx.ivdtqr(9);
			}
		}

		public wbbnnt wdtfjh
		{
			get
			{
				return value;
			}
		}

		/// <summary>
		/// The type tests follow the same order as wdtfjg. The wbboas branch uses a different flag
		/// expression from the other two branches.
		/// </summary>
		public override wbbnny ywlppu()
		{
			if (value is wbboas)
			{
				return new wbbnqf(wbbqdx.ivdtqr(2) != 0, wbbqdx.ivdtqr(3), value);
			}
			if (value is wbbnnz)
			{
				return new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(2), value);
			}
			return new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(9), value);
		}
	}
}
