/*
 * Provides two shared wbbobd instances and maps a number to one of them. qujcns returns these same
 * instances rather than creating new ones, and any other number throws.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wbbobd : wbbnpp
	{
		public static readonly wbbobd weyoyi = new wbbobd(wbbqdx.ivdtqr(3));

		public static readonly wbbobd weyoyj = new wbbobd(wbbqdx.ivdtqr(2));

		private wbbobd(int number)
			: base(number)
		{
		}

		/// <summary>
		/// Maps 0 to weyoyi and ivdtqr(2) to weyoyj; every other number throws ArgumentException.
		/// </summary>
		public static wbbobd qujcns(int number)
		{
			if (number == 0)
			{
				return weyoyi;
			}
			if (number == wbbqdx.ivdtqr(2))
			{
				return weyoyj;
			}
			throw new global::System.ArgumentException(wbbqea.ivdtrb("", 62774) + number.ToString(), wbbqea.ivdtrb("", 59183));
		}
	}
}
