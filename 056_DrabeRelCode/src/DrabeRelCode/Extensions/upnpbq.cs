/*
 * Builds a tree of upnotm values by joining strings: each derived value wraps its parent's
 * ToString result followed by a further string from upnrhr.qvqupl. rdolfz is the base; rdolga and
 * rdolgc extend it, rdolgb extends rdolga, and rdolgd through rdolgr extend rdolgc, while rdolgs
 * stands alone. All fields are assigned once, in statement order.
 */
namespace DrabeRelCode.Extensions
{
	abstract class upnpbq
	{
		public static readonly upnotm rdolfz;

		public static readonly upnotm rdolga;

		public static readonly upnotm rdolgb;

		public static readonly upnotm rdolgc;

		public static readonly upnotm rdolgd;

		public static readonly upnotm rdolge;

		public static readonly upnotm rdolgf;

		public static readonly upnotm rdolgg;

		public static readonly upnotm rdolgh;

		public static readonly upnotm rdolgi;

		public static readonly upnotm rdolgj;

		public static readonly upnotm rdolgk;

		public static readonly upnotm rdolgl;

		public static readonly upnotm rdolgm;

		public static readonly upnotm rdolgn;

		public static readonly upnotm rdolgo;

		public static readonly upnotm rdolgp;

		public static readonly upnotm rdolgq;

		public static readonly upnotm rdolgr;

		public static readonly upnotm rdolgs;

		protected upnpbq()
		{
		}

		static upnpbq()
		{
			rdolfz = new upnotm(upnrhr.qvqupl("", 58318));
			// The ?. guard never takes effect here, because rdolfz was just assigned from new,
			// which does not yield null. The result depends on what upnotm.ToString returns, not
			// on qeamji.
			rdolga = new upnotm(rdolfz?.ToString() + upnrhr.qvqupl("", 63066));
			rdolgb = new upnotm(rdolga?.ToString() + upnrhr.qvqupl("", 63066));
			rdolgc = new upnotm(rdolfz?.ToString() + upnrhr.qvqupl("", 57632));
			// rdolgd reuses the 63066 suffix that built rdolga and rdolgb, and rdolgf reuses the
			// 57632 suffix that built rdolgc, so each of those pairs differs only in its parent.
			rdolgd = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 63066));
			rdolge = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 59713));
			rdolgf = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 57632));
			rdolgg = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 61550));
			rdolgh = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 62803));
			rdolgi = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 59183));
			rdolgj = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 59615));
			rdolgk = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 60176));
			rdolgl = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 60763));
			rdolgm = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 58851));
			rdolgn = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 61447));
			rdolgo = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 58340));
			rdolgp = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 60584));
			rdolgq = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 58892));
			rdolgr = new upnotm(rdolgc?.ToString() + upnrhr.qvqupl("", 62164));
			rdolgs = new upnotm(upnrhr.qvqupl("", 63503));
		}
	}
}
