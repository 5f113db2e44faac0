/*
 * Holds sixteen read-only font metrics, a name and fifteen integers, all set once by the
 * constructor and never changed. TextFont builds one from its descriptor, passing the values by
 * position. When built there, LineSpacing equals the font's CellSpace, so LineSpacing × Size /
 * UnitsPerEm gives the same value as TextFont.GetHeight.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class TextFontMetrics
	{
		private readonly int ascent;

		private readonly int averageWidth;

		private readonly int capHeight;

		private readonly int descent;

		private readonly int leading;

		private readonly int lineSpacing;

		private readonly int maxWidth;

		private readonly string name;

		private readonly int stemH;

		private readonly int stemV;

		private readonly int strikethroughPosition;

		private readonly int strikethroughThickness;

		private readonly int underlinePosition;

		private readonly int underlineThickness;

		private readonly int unitsPerEm;

		private readonly int xHeight;

		public int Ascent => ascent;

		public int AverageWidth => averageWidth;

		public int CapHeight => capHeight;

		public int Descent => descent;

		public int Leading => leading;

		public int LineSpacing => lineSpacing;

		public int MaxWidth => maxWidth;

		public string Name => name;

		public int StemH => stemH;

		public int StemV => stemV;

		public int StrikethroughPosition => strikethroughPosition;

		public int StrikethroughThickness => strikethroughThickness;

		public int UnderlinePosition => underlinePosition;

		public int UnderlineThickness => underlineThickness;

		public int UnitsPerEm => unitsPerEm;

		public int XHeight => xHeight;

		/// <summary>
		/// The parameters are positional and their order differs from the field declaration order;
		/// TextFont passes the same fixed value for stemH, averageWidth and maxWidth, so callers
		/// depend on this exact order.
		/// </summary>
		internal TextFontMetrics(string name, int unitsPerEm, int ascent, int descent, int leading, int lineSpacing, int capHeight, int xHeight, int stemV, int stemH, int averageWidth, int maxWidth, int underlinePosition, int underlineThickness, int strikethroughPosition, int strikethroughThickness)
		{
			this.name = name;
			this.unitsPerEm = unitsPerEm;
			this.ascent = ascent;
			this.descent = descent;
			this.leading = leading;
			this.lineSpacing = lineSpacing;
			this.capHeight = capHeight;
			this.xHeight = xHeight;
			this.stemV = stemV;
			this.stemH = stemH;
			this.averageWidth = averageWidth;
			this.maxWidth = maxWidth;
			this.underlinePosition = underlinePosition;
			this.underlineThickness = underlineThickness;
			this.strikethroughPosition = strikethroughPosition;
			this.strikethroughThickness = strikethroughThickness;
		}
	}
}
