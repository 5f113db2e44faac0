/*
 * Holds eight shared wcrktv constants, each a wcrwri built from a wcrmye.sqfrgc result. The
 * protected constructor allows only subclasses.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class wcrlen
	{
		public static readonly wcrktv cfguiv = new wcrwri(wcrmye.sqfrgc(50));

		public static readonly wcrktv cfguiw = new wcrwri(wcrmye.sqfrgc(57));

		public static readonly wcrktv cfguix = new wcrwri(wcrmye.sqfrgc(61));

		public static readonly wcrktv cfguiy = new wcrwri(wcrmye.sqfrgc(78));

		/// <summary>
		/// This uses the same argument as cfguix but is a separate instance.
		/// </summary>
		public static readonly wcrktv cfguiz = new wcrwri(wcrmye.sqfrgc(61));

		public static readonly wcrktv cfguja = new wcrwri(wcrmye.sqfrgc(55));

		public static readonly wcrktv cfgujb = new wcrwri(wcrmye.sqfrgc(84));

		public static readonly wcrktv cfgujc = new wcrwri(wcrmye.sqfrgc(77));

		protected wcrlen()
		{
		}
	}
}
