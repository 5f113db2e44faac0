/*
 * Holds shared upnotm values that the static constructor builds once, on first use of the class,
 * from strings returned by upnrhr.qvqupl. Most values come in groups: a root made with new upnotm,
 * then children made by calling qeamji on that root. The others wrap a stored prefix string joined
 * with a further fetched string.
 */
namespace DrabeRelCode.Extensions
{
	abstract class upnpbk
	{
		public static readonly upnotm vvoyxo;

		public static readonly upnotm vvoyxp;

		public static readonly upnotm vvoyxq;

		public static readonly upnotm vvoyxr;

		public static readonly upnotm vvoyxs;

		public static readonly upnotm vvoyxt;

		public static readonly upnotm vvoyxu;

		public static readonly upnotm vvoyxv;

		public static readonly upnotm vvoyxw;

		public static readonly upnotm vvoyxx;

		public static readonly upnotm vvoyxy;

		public static readonly upnotm vvoyxz;

		public static readonly upnotm vvoyya;

		public static readonly upnotm vvoyyb;

		public static readonly upnotm vvoyyc;

		public static readonly upnotm vvoyyd;

		public static readonly string vvoyye;

		public static readonly upnotm vvoyyf;

		public static readonly string vvoyyg;

		public static readonly upnotm vvoyyh;

		public static readonly upnotm vvoyyi;

		public static readonly upnotm vvoyyj;

		public static readonly upnotm vvoyyk;

		public static readonly upnotm vvoyyl;

		public static readonly upnotm vvoyym;

		public static readonly upnotm vvoyyn;

		public static readonly upnotm vvoyyo;

		public static readonly upnotm vvoyyp;

		public static readonly upnotm vvoyyq;

		public static readonly upnotm vvoyyr;

		public static readonly upnotm vvoyys;

		public static readonly upnotm vvoyyt;

		public static readonly upnotm vvoyyu;

		public static readonly upnotm vvoyyv;

		public static readonly upnotm vvoyyw;

		public static readonly upnotm vvoyyx;

		public static readonly upnotm vvoyyy;

		public static readonly upnotm vvoyyz;

		public static readonly upnotm vvoyza;

		/// <summary>
		/// The class is abstract and this constructor is protected, so it is never created on its
		/// own; callers read the static fields directly.
		/// </summary>
		protected upnpbk()
		{
		}

		static upnpbk()
		{
			// The statements run in order, and each child calls qeamji on a root that is already
			// assigned, so a root must stay above its children. Moving vvoyxp above vvoyxo would
			// call qeamji on null, throw a NullReferenceException and fail the type initializer.
			vvoyxo = new upnotm(upnrhr.qvqupl("", 58582));
			vvoyxp = vvoyxo.qeamji(upnrhr.qvqupl("", 58423));
			vvoyxq = vvoyxo.qeamji(upnrhr.qvqupl("", 59640));
			vvoyxr = vvoyxo.qeamji(upnrhr.qvqupl("", 57619));
			vvoyxs = vvoyxo.qeamji(upnrhr.qvqupl("", 59704));
			vvoyxt = vvoyxo.qeamji(upnrhr.qvqupl("", 57709));
			vvoyxu = vvoyxo.qeamji(upnrhr.qvqupl("", 63539));
			vvoyxv = vvoyxo.qeamji(upnrhr.qvqupl("", 63074));
			vvoyxw = vvoyxo.qeamji(upnrhr.qvqupl("", 62165));
			// This is a second root: vvoyxy through vvoyyd derive from it rather than from vvoyxo.
			vvoyxx = new upnotm(upnrhr.qvqupl("", 63201));
			vvoyxy = vvoyxx.qeamji(upnrhr.qvqupl("", 60206));
			vvoyxz = vvoyxx.qeamji(upnrhr.qvqupl("", 61677));
			vvoyya = vvoyxx.qeamji(upnrhr.qvqupl("", 61735));
			vvoyyb = vvoyxx.qeamji(upnrhr.qvqupl("", 61867));
			vvoyyc = vvoyxx.qeamji(upnrhr.qvqupl("", 59848));
			vvoyyd = vvoyxx.qeamji(upnrhr.qvqupl("", 63361));
			// vvoyye and vvoyyg stay public as plain strings, and each is also joined with another
			// fetched string to build vvoyyf, vvoyyh and vvoyyi.
			vvoyye = upnrhr.qvqupl("", 63234);
			vvoyyf = new upnotm(vvoyye + upnrhr.qvqupl("", 59144));
			vvoyyg = upnrhr.qvqupl("", 62743);
			vvoyyh = new upnotm(vvoyyg + upnrhr.qvqupl("", 58201));
			vvoyyi = new upnotm(vvoyyg + upnrhr.qvqupl("", 62829));
			vvoyyj = new upnotm(upnrhr.qvqupl("", 59202));
			vvoyyk = new upnotm(upnrhr.qvqupl("", 59138));
			vvoyyl = new upnotm(upnrhr.qvqupl("", 61111));
			// This is a two-level chain: vvoyym comes from vvoyyl, and vvoyyn through vvoyyq come
			// from vvoyym, so vvoyym must be assigned first. The argument 58423 matches the one
			// used for vvoyxp, but here it is applied to a different root.
			vvoyym = vvoyyl.qeamji(upnrhr.qvqupl("", 58423));
			vvoyyn = vvoyym.qeamji(upnrhr.qvqupl("", 62313));
			vvoyyo = vvoyym.qeamji(upnrhr.qvqupl("", 61224));
			vvoyyp = vvoyym.qeamji(upnrhr.qvqupl("", 60235));
			vvoyyq = vvoyym.qeamji(upnrhr.qvqupl("", 63676));
			// Root for vvoyys through vvoyyz.
			vvoyyr = new upnotm(upnrhr.qvqupl("", 59115));
			vvoyys = vvoyyr.qeamji(upnrhr.qvqupl("", 62360));
			vvoyyt = vvoyyr.qeamji(upnrhr.qvqupl("", 62953));
			vvoyyu = vvoyyr.qeamji(upnrhr.qvqupl("", 62382));
			vvoyyv = vvoyyr.qeamji(upnrhr.qvqupl("", 58505));
			vvoyyw = vvoyyr.qeamji(upnrhr.qvqupl("", 63537));
			vvoyyx = vvoyyr.qeamji(upnrhr.qvqupl("", 58110));
			vvoyyy = vvoyyr.qeamji(upnrhr.qvqupl("", 57782));
			vvoyyz = vvoyyr.qeamji(upnrhr.qvqupl("", 58074));
			// vvoyza is a root with no derived fields in this class.
			vvoyza = new upnotm(upnrhr.qvqupl("", 61104));
		}
	}
}
