/*
 * Abstract base that requires a non-null source and provides static helpers. The helpers validate
 * a code, write a code to a writer, serialize an item or list into a byte array, and reject a
 * value whose kind falls in a range. Failed checks throw wcrjvq carrying a byte error code.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal abstract class wcrjst
    {
        protected readonly wcrjgt wgqiaw;

        protected wcrjst(wcrjgt source)
        {
			if (source == null)
				throw new ArgumentNullException(wcrmyh.sqfrgm("", 58547));

			this.wgqiaw = source;
		}

		/// <summary>
		/// Values below the threshold are silently skipped rather than written.
		/// </summary>
		internal static void qmnbgf(wcrjsv writer, short value)
		{
			if (value < wcrmye.sqfrgc(3))
				return;

			if (!wcrjtp.llyxvk((byte)value))
				throw new wcrjvq((byte)wcrmye.sqfrgc(252));

			// Writes a constant shifted left by an amount derived from value, with the shift count
			// masked before shifting.
			writer.iqyrtm(wcrmye.sqfrgc(2) << ((wcrmye.sqfrgc(4) + value) & wcrmye.sqfrgc(108)));
		}

		/// <summary>
		/// Obtains a code from actual and returns early if it is below the threshold. It throws
		/// errorCode if the code fails the validity check or, unless ignoreExpected is set, differs
		/// from the code obtained from expected.
		/// </summary>
		protected static short qmnbgg(bool ignoreExpected, IDictionary expected, IDictionary actual, byte errorCode)
		{
			short result = wcrjvp.kdxuwk(actual);
			if (result < wcrmye.sqfrgc(3))
				return result;

			if (!wcrjtp.llyxvk((byte)result))
				throw new wcrjvq(errorCode);

			if (ignoreExpected)
				return result;

			if (result != wcrjvp.kdxuwk(expected))
				throw new wcrjvq(errorCode);

			return result;
		}

		/// <summary>
		/// Serializes the item into an in-memory stream and returns a copy of its bytes.
		/// </summary>
		protected static byte[] qmnbgh(wcrjrn item)
		{
			MemoryStream msc = new MemoryStream();
			item.cbjdum(msc);
			return msc.ToArray();
		}

		protected static byte[] qmnbgi(IList items)
		{
			MemoryStream msc = new MemoryStream();
			wcrjvz.nqrvos(
				msc,
				items);
			return msc.ToArray();
		}

		protected static void qmnbgj(int value, byte errorCode)
		{
			int kind = wcrjwx.tkyilh(value);
			// The unsigned cast turns a two-sided range test into one comparison: a kind below the
			// lower bound wraps to a huge unsigned value and fails the test.
			if ((uint)(kind - wcrmye.sqfrgc(2)) <= (uint)wcrmye.sqfrgc(2))
				throw new wcrjvq(errorCode);
		}
    }
}
