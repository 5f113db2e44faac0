/*
 * Reads a TrueType control value table into an array of 16-bit values at construction, using the
 * directory entry the reader holds.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class CvtTable : shygvu
	{
		public const string TableTag = "cvt ";

		private short[] controlValues;

		public CvtTable(shygvs reader)
			: base(reader, shyhme.dpdmfv("", 62167))
		{
			joerfl.Tag = shyhme.dpdmfv("", 62167);
			joerfl = reader.ivokja[shyhme.dpdmfv("", 62167)];
			ReadControlValues();
		}

		public void ReadControlValues()
		{
			try
			{
				// Each value takes two bytes, so a 10-byte table gives 5 values and an odd
				// trailing byte is skipped.
				int num = joerfl.Length / 2;
				controlValues = new short[num];
				for (int i = 0; i < num; i += 1)
				{
					controlValues[i] = joerfk.nqhicy();
				}
			}
			catch (Exception inner)
			{
				throw new InvalidOperationException(shygme.wqikjq, inner);
			}
		}
	}
}
