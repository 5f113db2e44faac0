/*
 * Constructing it sets uqfith to the font.dlkbyz entry under its key, then calls Read.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class GsubTable : wcrmia
	{
		public const string Tag = "GSUB";

		public GsubTable(wcrmhy font) : base(font, wcrmyh.sqfrgm("", 63516))
		{
			uqfith.wlbcoq = wcrmyh.sqfrgm("", 63516);
			uqfith = font.dlkbyz[wcrmyh.sqfrgm("", 63516)];
			Read();
		}

		public void Read()
		{
		}
	}
}
