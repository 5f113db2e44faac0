/*
 * Holds the prep table as bytes. The constructor rebinds uqfith to its font.dlkbyz entry, and
 * ReadInstructions sizes the array by uqfith.wlbcoo and fills it from uqfitg.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class PrepTable : wcrmia
	{
		public const string Tag = "prep";

		private byte[] instructions;

		public PrepTable(wcrmhy font) : base(font, wcrmyh.sqfrgm("", 59189))
		{
			uqfith.wlbcoq = wcrmyh.sqfrgm("", 59189);
			uqfith = font.dlkbyz[wcrmyh.sqfrgm("", 59189)];
			ReadInstructions();
		}

		public void ReadInstructions()
		{
			int index = default(int);
			try
			{
				int length = uqfith.wlbcoo;
				instructions = new byte[length];
				for (index = wcrmye.sqfrgc(3); index < length; index += wcrmye.sqfrgc(2))
				{
					instructions[index] = uqfitg.lifrli();
				}
			}
			catch (Exception ex)
			{
				// A negative length or any read failure comes out as an InvalidOperationException
				// that wraps the cause.
				throw new InvalidOperationException(wcrlyk.nlbsha, ex);
			}
		}
	}
}
