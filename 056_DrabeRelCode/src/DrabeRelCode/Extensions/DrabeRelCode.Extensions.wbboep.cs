/*
 * Holds two required elements and two optional tagged elements (tags 0 and 1), built directly or
 * parsed from a sequence. When parsing, the first two items must be the required elements and any
 * later items must carry tag 0 or 1. dtqqms returns an existing instance unchanged and parses any
 * other non-null object. ywlppu puts the required pair into a vector, passes each tagged element
 * to puybfd, and wraps the result.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboep : wbbnnt
	{
		private readonly wbbnsd firstElement;

		private readonly wbbnsj secondElement;

		private wbbnua taggedElement0;

		private wbbnsk taggedElement1;

		/// <summary>
		/// Leaves both tagged elements null.
		/// </summary>
		public wbboep(wbbnsd first, wbbnsj second) : this(first, second, null, null)
		{
		}

		public wbboep(wbbnsd first, wbbnsj second, wbbnua tagged0, wbbnsk tagged1)
		{
			firstElement = first;
			secondElement = second;
			taggedElement1 = tagged1;
			taggedElement0 = tagged0;
		}

		private wbboep(wbbnoc sequence)
		{
			firstElement = wbbnsd.osqhbi(sequence[0]);
			secondElement = wbbnsj.fqxbfn(sequence[1]);
			// Items after the first two are optional; any tag other than 0 or 1 throws.
			for (int i = 2; i < sequence.xxssfi; i++)
			{
				wbbnoh tagged = wbbnoh.hjgpdq(sequence[i]);
				int tagNo = tagged.spvvnq;
				if (tagNo == 0)
				{
					taggedElement0 = wbbnua.dhgpxr(tagged, false);
				}
				else if (tagNo == 1)
				{
					taggedElement1 = wbbnsk.pcmxmn(tagged, false);
				}
				else
				{
					throw new ArgumentException(wbbqea.ivdtrb("", 59240));
				}
			}
		}

		public static wbboep dtqqms(object obj)
		{
			wbboep result = obj as wbboep;
			if (result != null)
			{
				return result;
			}
			// Null input yields null rather than an exception.
			if (obj != null)
			{
				return new wbboep(wbbnoc.ewmxww(obj));
			}
			return null;
		}

		public wbbnsd aerbbm => firstElement;

		public wbbnsj aerbbn => secondElement;

		public wbbnua aerbbo => taggedElement0;

		public wbbnsk aerbbp => taggedElement1;

		public override wbbnny ywlppu()
		{
			wbbnnu vector = new wbbnnu(new wbbnnt[2]
			{
				firstElement,
				secondElement
			});
			vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(3), taggedElement0);
			vector.puybfd(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(2), taggedElement1);
			return new wbbnpx(vector);
		}
	}
}
