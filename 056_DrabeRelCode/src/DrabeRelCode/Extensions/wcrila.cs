/*
 * Holds ten shared wcrikz results, each built once in the static constructor from a wcrmye.sqfrgc
 * code, and afrwkz throws for any result that does not pass.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class wcrila
	{
		public static wcrikz qommfh;

		public static wcrikz qommfi;

		public static wcrikz qommfj;

		public static wcrikz qommfk;

		public static wcrikz qommfl;

		public static wcrikz qommfm;

		public static wcrikz qommfn;

		public static wcrikz qommfo;

		public static wcrikz qommfp;

		public static wcrikz qommfq;

		/// <summary>
		/// A passing result returns silently, while a failing one throws the exception built by
		/// nsrnio with a null argument.
		/// </summary>
		public static void afrwkz(wcrikz result)
		{
			if (!result.nsrnin())
			{
				throw result.nsrnio(null);
			}
		}

		static wcrila()
		{
			qommfh = new wcrikz(wcrmye.sqfrgc(2));
			qommfi = new wcrikz(wcrmye.sqfrgc(9));
			qommfj = new wcrikz(wcrmye.sqfrgc(20));
			qommfk = new wcrikz(wcrmye.sqfrgc(10));
			qommfl = new wcrikz(wcrmye.sqfrgc(72));
			qommfm = new wcrikz(wcrmye.sqfrgc(4));
			qommfn = new wcrikz(wcrmye.sqfrgc(71));
			qommfo = new wcrikz(wcrmye.sqfrgc(15));
			qommfp = new wcrikz(wcrmye.sqfrgc(54));
			qommfq = new wcrikz(wcrmye.sqfrgc(51));
		}
	}
}
