/*
 * Holds a set of shared static upnotm values built once per type: bydvod and bydvok come straight
 * from strings returned by upnrhr.qvqupl, and the rest come from chaining qeamji calls onto
 * earlier values.
 */
namespace DrabeRelCode.Extensions
{
	internal abstract class upnpek
	{
		public static readonly upnotm bydvod = new upnotm(upnrhr.qvqupl("", 60649));
		public static readonly upnotm bydvoe;
		public static readonly upnotm bydvof;
		public static readonly upnotm bydvog;
		public static readonly upnotm bydvoh;
		public static readonly upnotm bydvoi;
		public static readonly upnotm bydvoj;
		public static readonly upnotm bydvok;
		protected upnpek()
		{
		}
		/// <summary>
		/// The order of these assignments matters because each one reads a field assigned before
		/// it. bydvod is already set by its field initializer when this body runs. bydvog, bydvoh,
		/// bydvoi and bydvoj all branch from bydvof.
		/// </summary>
		static upnpek()
		{
			bydvoe = bydvod.qeamji(upnrhr.qvqupl("", 61904));
			bydvof = bydvoe.qeamji(upnrhr.qvqupl("", 57924));
			bydvog = bydvof.qeamji(upnrhr.qvqupl("", 57924));
			bydvoh = bydvof.qeamji(upnrhr.qvqupl("", 63589));
			bydvoi = bydvof.qeamji(upnrhr.qvqupl("", 59389));
			bydvoj = bydvof.qeamji(upnrhr.qvqupl("", 59922));
			bydvok = new upnotm(upnrhr.qvqupl("", 58372));
		}
	}
}
