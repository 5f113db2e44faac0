/*
 * Gathers up to ten optional values through chained setters and encodes them into one wcrlek. Each
 * setter stores its argument in its own field and returns this, so calls chain in any order.
 * Setting a field twice keeps only the last value.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wcrlel
	{
		private wcrkts entry1;

		private wcrkts entry2;

		private wcrkvp entry3;

		private wcrkyc entry4;

		private wcrler entry5;

		private wcrkyc entry6;

		private wcrkxi entry7;

		private wcrkth entry8;

		private wcrkth entry9;

		private wcrkya entry10;

		/// <summary>
		/// Unlike the setter for entry2, this wraps the raw int in a new wcrkts.
		/// </summary>
		public wcrlel xttubc(int value)
		{
			entry1 = new wcrkts(value);
			return this;
		}

		public wcrlel xttubd(wcrkts value)
		{
			entry2 = value;
			return this;
		}

		public wcrlel xttube(wcrkvp value)
		{
			entry3 = value;
			return this;
		}

		public wcrlel xttubf(wcrkyc value)
		{
			entry4 = value;
			return this;
		}

		public wcrlel xttubg(wcrler value)
		{
			entry5 = value;
			return this;
		}

		public wcrlel xttubh(wcrkyc value)
		{
			entry6 = value;
			return this;
		}

		public wcrlel xttubi(wcrkxi value)
		{
			entry7 = value;
			return this;
		}

		public wcrlel xttubj(wcrkth value)
		{
			entry8 = value;
			return this;
		}

		public wcrlel xttubk(wcrkth value)
		{
			entry9 = value;
			return this;
		}

		public wcrlel xttubl(wcrkya value)
		{
			entry10 = value;
			return this;
		}

		public wcrlek xttubm()
		{
			// Entries are appended in the fixed order entry1 to entry10, each with its own tag.
			// Unset entries are skipped, so a fresh builder still yields a result with no entries
			// appended.
			wcrkrx sequence = new wcrkrx(new wcrkrw[wcrmye.sqfrgc(3)]);
			AddEntry(sequence, wcrmye.sqfrgc(3), wcrmye.sqfrgc(3) != 0, entry1);
			AddEntry(sequence, wcrmye.sqfrgc(2), wcrmye.sqfrgc(3) != 0, entry2);
			AddEntry(sequence, wcrmye.sqfrgc(9), wcrmye.sqfrgc(3) != 0, entry3);
			// The flags of entry4 and entry6 come from a different argument than the other
			// entries.
			AddEntry(sequence, wcrmye.sqfrgc(20), wcrmye.sqfrgc(2) != 0, entry4);
			AddEntry(sequence, wcrmye.sqfrgc(10), wcrmye.sqfrgc(3) != 0, entry5);
			AddEntry(sequence, wcrmye.sqfrgc(29), wcrmye.sqfrgc(2) != 0, entry6);
			AddEntry(sequence, wcrmye.sqfrgc(72), wcrmye.sqfrgc(3) != 0, entry7);
			AddEntry(sequence, wcrmye.sqfrgc(47), wcrmye.sqfrgc(3) != 0, entry8);
			AddEntry(sequence, wcrmye.sqfrgc(4), wcrmye.sqfrgc(3) != 0, entry9);
			AddEntry(sequence, wcrmye.sqfrgc(71), wcrmye.sqfrgc(3) != 0, entry10);
			return wcrlek.bksayq(new wcrkua(sequence));
		}

		private void AddEntry(wcrkrx sequence, int tag, bool flag, wcrkrw value)
		{
			// A null value adds nothing. Otherwise the value, flag and tag go into a wcrkui inside
			// a fresh array, which is appended to the sequence.
			if (value != null)
			{
				wcrkrw[] items = new wcrkrw[wcrmye.sqfrgc(2)];
				items[wcrmye.sqfrgc(3)] = new wcrkui(flag, tag, value);
				sequence.cpfgwt(items);
			}
		}
	}
}
