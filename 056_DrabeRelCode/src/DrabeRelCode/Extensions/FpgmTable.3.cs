/*
 * Holds the fpgm table as bytes. The constructor rebinds uqfith to the font.dlkbyz entry for its
 * key, and ReadInstructions sizes the array by uqfith.wlbcoo and fills it from uqfitg.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class FpgmTable : wcrmia
	{
		public const string Tag = "fpgm";

		private byte[] instructions;

		public FpgmTable(wcrmhy font)
		: base(font, wcrmyh.sqfrgm("", 62437))
		{
			uqfith.wlbcoq = wcrmyh.sqfrgm("", 62437);
			uqfith = font.dlkbyz[wcrmyh.sqfrgm("", 62437)];
			ReadInstructions();
		}

		public void ReadInstructions()
		{
			int index = default(int);
			try
			{
				int length = uqfith.wlbcoo;
				instructions = new byte[length];
				// The start and step come from wcrmye.sqfrgc, and any slot the loop does not visit
				// keeps the zero it got when the array was created.
				for (index = wcrmye.sqfrgc(3); index < length; index += wcrmye.sqfrgc(2))
				{
					instructions[index] = uqfitg.lifrli();
				}
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException(wcrlyk.nlbsha, ex);
			}
		}
	}
}
