/*
 * Holds one static identifier; the private constructor prevents instances.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbboer
	{
		public static readonly wbbnps ndbnfs = new wbbnps(wbbqea.ivdtrb("1113732135687211", 58275));

		private wbboer()
		{
		}
	}
}
