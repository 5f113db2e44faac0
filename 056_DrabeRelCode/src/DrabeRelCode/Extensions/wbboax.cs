/*
 * Holds an algorithm identifier (wbbnrm) and its data (wbbnpe). These are read from two positions
 * of a sequence or given to a constructor, and written back in that order. Other types parse it
 * through ycygws when it appears under a tag.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboax : wbbnnt
	{
		private readonly wbbnrm algorithm;

		private readonly wbbnpe data;

		private wbboax(wbbnoc sequence)
		{
			algorithm = wbbnrm.mnluvn(sequence[wbbqdx.ivdtqr(3)]);
			data = wbbnpe.cqowft(sequence[wbbqdx.ivdtqr(2)]);
		}

		public static wbboax ycygwr(object source)
		{
			wbboax existing = source as wbboax;
			if (existing != null)
			{
				return existing;
			}
			if (source is wbbnoc)
			{
				return new wbboax((wbbnoc)source);
			}
			throw new ArgumentException(wbbqea.ivdtrb("", 57469) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 63467));
		}

		/// <summary>
		/// Unwraps the tagged item into a sequence, forwarding the explicitly flag, and then parses
		/// it as usual.
		/// </summary>
		public static wbboax ycygws(wbbnoh tagged, bool explicitly)
		{
			return ycygwr(wbbnoc.ewmxwx(tagged, explicitly));
		}

		/// <summary>
		/// Builds the algorithm from the fixed identifier wbbodj.qmkivw and the supplied
		/// parameters, then delegates to the two-field constructor.
		/// </summary>
		public wbboax(wbbodr parameters, wbbnpe content)
			: this(new wbbnrm(wbbodj.qmkivw, parameters), content)
		{
		}

		public wbboax(wbbnrm algorithmValue, wbbnpe content)
		{
			algorithm = algorithmValue;
			data = content;
		}

		public wbbnrm lnbprb
		{
			get
			{
				return algorithm;
			}
		}

		public wbbnpe lnbprc
		{
			get
			{
				return data;
			}
		}

		public override wbbnny ywlppu()
		{
			wbbnnt[] array = new wbbnnt[wbbqdx.ivdtqr(9)];
			array[wbbqdx.ivdtqr(3)] = algorithm;
			array[wbbqdx.ivdtqr(2)] = data;
			return new wbbnpx(array);
		}
	}
}
