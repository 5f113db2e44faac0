/*
 * Builds one upnotm root in the static constructor and derives six more values from it with
 * qeamji, all held in static readonly fields that are set once on first use.
 */
namespace DrabeRelCode.Extensions
{
	abstract class upnpbo
	{
		public static readonly upnotm lvknmj;

		public static readonly upnotm lvknmk;

		public static readonly upnotm lvknml;

		public static readonly upnotm lvknmm;

		public static readonly upnotm lvknmn;

		public static readonly upnotm lvknmo;

		public static readonly upnotm lvknmp;

		protected upnpbo()
		{
		}

		static upnpbo()
		{
			lvknmj = new upnotm(upnrhr.qvqupl("", 57559));
			// Every child calls qeamji on lvknmj, so lvknmj must stay the first assignment.
			lvknmk = lvknmj.qeamji(upnrhr.qvqupl("", 60876));
			lvknml = lvknmj.qeamji(upnrhr.qvqupl("", 60721));
			lvknmm = lvknmj.qeamji(upnrhr.qvqupl("", 62151));
			lvknmn = lvknmj.qeamji(upnrhr.qvqupl("", 58404));
			lvknmo = lvknmj.qeamji(upnrhr.qvqupl("", 58152));
			lvknmp = lvknmj.qeamji(upnrhr.qvqupl("", 57579));
		}
	}
}
