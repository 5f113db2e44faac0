/*
 * Pairs a wbbnpp kind with a sequence of entries. Both are read from fixed positions in a source
 * sequence and written back in the same order by ywlppu. ovfocb turns the entries into wbbobc
 * objects on request.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboaw : wbbnnt
	{
		private readonly wbbnpp kind;

		private readonly wbbnoc entries;

		private wbboaw(wbbnoc sequence)
		{
			kind = wbbnpp.kdedby(sequence[wbbqdx.ivdtqr(3)]);
			entries = wbbnoc.ewmxww(sequence[wbbqdx.ivdtqr(2)]);
		}

		public static wbboaw ovfobz(object source)
		{
			wbboaw existing = source as wbboaw;
			if (existing != null)
			{
				return existing;
			}
			if (source is wbbnoc)
			{
				return new wbboaw((wbbnoc)source);
			}
			throw new ArgumentException(wbbqea.ivdtrb("", 62007) + wbblwx.efqhid(source), wbbqea.ivdtrb("", 61787));
		}

		public wbbnpp yfxjon
		{
			get
			{
				return kind;
			}
		}

		/// <summary>
		/// Returns null when entries is null. Otherwise each element is converted through
		/// wbbobc.lqkgtg, which throws ArgumentException for an element that is not a wbbnoc or
		/// wbbobc.
		/// </summary>
		public wbbobc[] ovfocb()
		{
			if (entries == null)
			{
				return null;
			}
			wbbobc[] result = new wbbobc[entries.xxssfi];
			// Starts at ivdtqr(3) and steps by ivdtqr(2) until the index equals result.Length.
			for (int i = wbbqdx.ivdtqr(3); i != result.Length; i += wbbqdx.ivdtqr(2))
			{
				result[i] = wbbobc.lqkgtg(entries[i]);
			}
			return result;
		}

		public override wbbnny ywlppu()
		{
			wbbnnt[] array = new wbbnnt[wbbqdx.ivdtqr(9)];
			array[wbbqdx.ivdtqr(3)] = kind;
			array[wbbqdx.ivdtqr(2)] = entries;
			return new wbbnpx(array);
		}
	}
}
