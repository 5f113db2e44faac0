/*
 * Stores one of four alternatives with the tag that chose it. Tag 0 holds the shared wbbnpq.weyobq
 * value, tag 1 a wbboaz, and tags 2 and 3 a wbboay. Parsing happens through rgocad, and ywlppu
 * writes the stored tag back with the value.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbobb : wbbnnt, wbbnqm
	{
		public const int weyoyc = 0;

		public const int weyoyd = 1;

		public const int weyoye = 2;

		public const int weyoyf = 3;

		private readonly int tag;

		private readonly wbbnnt value;

		private wbbobb(wbbnoh tagged)
		{
			tag = tagged.spvvnq;
			switch (tag)
			{
				case 0:
					value = wbbnpq.weyobq;
					break;
				case 1:
					value = wbboaz.wjayit(tagged, wbbqdx.ivdtqr(3) != 0);
					break;
				case 2:
				// Both tags are parsed the same way, so the stored tag is what tells them apart.
				case 3:
					value = wbboay.fwrvoj(tagged, wbbqdx.ivdtqr(3) != 0);
					break;
				default:
					throw new ArgumentException(wbbqea.ivdtrb("", 60376) + tag.ToString(), wbbqea.ivdtrb("", 62505));
			}
		}

		public static wbbobb rgocad(object source)
		{
			wbbobb existing = source as wbbobb;
			if (existing != null)
			{
				return existing;
			}
			if (source is wbbnoh)
			{
				return new wbbobb((wbbnoh)source);
			}
			throw new ArgumentException(wbbqea.ivdtrb("", 58308) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 58110));
		}

		/// <summary>
		/// Uses tag ivdtqr(3) with the shared wbbnpq.weyobq value.
		/// </summary>
		public wbbobb()
		{
			tag = wbbqdx.ivdtqr(3);
			value = wbbnpq.weyobq;
		}

		public wbbobb(wbboaz item)
		{
			tag = wbbqdx.ivdtqr(2);
			value = item;
		}

		/// <summary>
		/// Stores the caller's tag as given, without checking it against the cases the parser
		/// accepts.
		/// </summary>
		public wbbobb(int tagNumber, wbboay item)
		{
			tag = tagNumber;
			value = item;
		}

		public int wdtfjg
		{
			get
			{
				return tag;
			}
		}

		public wbbnnt gptgyz
		{
			get
			{
				return value;
			}
		}

		public override wbbnny ywlppu()
		{
			return new wbbnqf(wbbqdx.ivdtqr(3) != 0, tag, value);
		}
	}
}
