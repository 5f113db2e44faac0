/*
 * Binds the cvt table to the font.dlkbyz entry under the constructor's key, then calls douotn.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed partial class CvtTable : wcrmia
	{
		public const string Tag = "cvt ";

		private short[] values;

		public CvtTable(wcrmhy font) : base(font, wcrmyh.sqfrgm("", 57611))
		{
			uqfith.wlbcoq = wcrmyh.sqfrgm("", 57611);
			uqfith = font.dlkbyz[wcrmyh.sqfrgm("", 57611)];
			douotn();
		}
	}
}
