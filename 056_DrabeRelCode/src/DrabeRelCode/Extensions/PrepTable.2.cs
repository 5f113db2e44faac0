/*
 * Reads a TrueType control value program table into a raw byte array of instructions when the
 * object is constructed.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class PrepTable : shygvu
	{
		public const string TableTag = "prep";

		private byte[] instructions;

		public PrepTable(shygvs reader)
			: base(reader, shyhme.dpdmfv("", 59750))
		{
			joerfl.Tag = shyhme.dpdmfv("", 59750);
			joerfl = reader.ivokja[shyhme.dpdmfv("", 59750)];
			ReadInstructions();
		}

		public void ReadInstructions()
		{
			try
			{
				// One read per byte of the entry's length; any read failure is rethrown as
				// InvalidOperationException with the original kept as inner exception.
				int length = joerfl.Length;
				instructions = new byte[length];
				for (int i = 0; i < length; i++)
				{
					instructions[i] = joerfk.nqhics();
				}
			}
			catch (Exception inner)
			{
				throw new InvalidOperationException(shygme.wqikjq, inner);
			}
		}
	}
}
