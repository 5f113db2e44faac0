/*
 * Holds a pair of wbbntn values, read from a sequence of tagged items or given directly to the
 * public constructor, and writes them back out through ywlppu. uhypcf is the entry point for
 * converting an arbitrary object into this type.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboau : wbbnnt
	{
		private readonly wbbntn firstItem;
		private readonly wbbntn secondItem;

		/// <summary>
		/// Each element is cast to wbbnoh. Tag 0 fills firstItem and any other tag fills
		/// secondItem. A later element with the same kind of tag overwrites the earlier one, and a
		/// tag that never appears leaves its field null.
		/// </summary>
		private wbboau(wbbnoc sequence)
		{
			IEnumerator enumerator = sequence.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					wbbnoh tagged = (wbbnoh)enumerator.Current;
					if (tagged.spvvnq == 0)
					{
						firstItem = wbbntn.wfjodn(tagged, wbbqdx.ivdtqr(2) != 0);
					}
					else
					{
						secondItem = wbbntn.wfjodn(tagged, wbbqdx.ivdtqr(2) != 0);
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		public static wbboau uhypcf(object source)
		{
			// A null source falls through the cast and comes back as null. An existing instance is
			// returned as it is, and anything else is converted to a wbbnoc first.
			if (source == null || source is wbboau)
			{
				return (wbboau)source;
			}
			return new wbboau(wbbnoc.ewmxww(source));
		}

		public wbboau(wbbntn first, wbbntn second)
		{
			firstItem = first;
			secondItem = second;
		}

		public wbbntn mufpcc
		{
			get
			{
				return firstItem;
			}
		}

		public wbbntn mufpcd
		{
			get
			{
				return secondItem;
			}
		}

		/// <summary>
		/// Both items are written with the same flag but different tag numbers, ivdtqr(3) for
		/// firstItem and ivdtqr(2) for secondItem.
		/// </summary>
		public override wbbnny ywlppu()
		{
			wbbnnu vector = new wbbnnu();
			vector.puybfd(wbbqdx.ivdtqr(2) != 0, wbbqdx.ivdtqr(3), firstItem);
			vector.puybfd(wbbqdx.ivdtqr(2) != 0, wbbqdx.ivdtqr(2), secondItem);
			return new wbbnpx(vector);
		}
	}
}
