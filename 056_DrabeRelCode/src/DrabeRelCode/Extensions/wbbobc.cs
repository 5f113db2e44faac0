/*
 * Holds a wbbnpp kind and a wbbnsj detail that is read only when the source sequence has exactly
 * ivdtqr(9) elements. Otherwise detail stays null.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbobc : wbbnnt
	{
		private readonly wbbnpp kind;

		private readonly wbbnsj detail;

		private wbbobc(wbbnoc sequence)
		{
			kind = wbbnpp.kdedby(sequence[wbbqdx.ivdtqr(3)]);
			if (sequence.xxssfi == wbbqdx.ivdtqr(9))
			{
				detail = wbbnsj.fqxbfn(sequence[wbbqdx.ivdtqr(2)]);
			}
		}

		public static wbbobc lqkgtg(object source)
		{
			wbbobc existing = source as wbbobc;
			if (existing != null)
			{
				return existing;
			}
			if (source is wbbnoc)
			{
				return new wbbobc((wbbnoc)source);
			}
			throw new ArgumentException(wbbqea.ivdtrb("", 59535) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 58935));
		}

		public wbbnsj qhpvvw
		{
			get
			{
				return detail;
			}
		}

		/// <summary>
		/// Kind goes into the vector through its constructor, while detail is passed separately
		/// through puybfc in its own single-element array.
		/// </summary>
		public override wbbnny ywlppu()
		{
			wbbnnt[] array = new wbbnnt[wbbqdx.ivdtqr(2)];
			array[wbbqdx.ivdtqr(3)] = kind;
			wbbnnu vector = new wbbnnu(array);
			wbbnnu optionalVector = vector;
			wbbnnt[] array2 = new wbbnnt[wbbqdx.ivdtqr(2)];
			array2[wbbqdx.ivdtqr(3)] = detail;
			optionalVector.puybfc(array2);
			return new wbbnpx(vector);
		}
	}
}
