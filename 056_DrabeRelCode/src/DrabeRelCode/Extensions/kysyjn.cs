/*
 * Builds a fixed table of shared kysyhy values once, when the class is first used. Each value
 * passes the results of kytdko.bpqyoa, given a string and a number, and kytdkl.bpqynq, given a
 * number, into kysykl.gknwmm, then wraps the returned text in a new kysyhy. Many fields take
 * another field's ToString() text and append a further piece, so the fields form prefix chains: a
 * few roots stand alone, others extend a root, and some extend those. C# runs static field
 * initializers in the order they are written, so a field must be declared below every field it
 * builds on.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Abstract with only a protected constructor, so this class itself can never be instantiated,
	/// and its members are read through the type name. The static fields are shared by every
	/// caller.
	/// </summary>
	internal abstract class kysyjn
	{
		/// <summary>
		/// A root value with no prefix. The constructor receives only the piece that kysykl.gknwmm
		/// returns for this pair of inputs.
		/// </summary>
		public static readonly kysyhy mxycvc = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("影у杠湡炩", 62328U), kytdkl.bpqynq(2081U)));

		public static readonly kysyhy mxycvd = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("漏樀焿時知", 60162U), kytdkl.bpqynq(2085U)));

		public static readonly kysyhy mxycve = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("争约璆", 58751U), kytdkl.bpqynq(2086U)));

		public static readonly kysyhy mxycvf = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("影у杠湡炩", 57404U), kytdkl.bpqynq(2082U)));

		public static readonly kysyhy mxycvg = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("鍳鑳鑖僯飇", 60982U), kytdkl.bpqynq(2084U)));

		public static readonly kysyhy mxycvh = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("湩潤", 63290U), kytdkl.bpqynq(1888U)));

		public static readonly kysyhy mxycvi = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("眯眵睳煱", 59098U), kytdkl.bpqynq(2083U)));

		public static readonly kysyhy mxycvj = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("偮習", 57524U), kytdkl.bpqynq(2087U)));

		/// <summary>
		/// Starts the group built on mxycvj: each of the next four fields is mxycvj's ToString()
		/// text followed by a new piece. If mxycvj were moved below these lines, it would still be
		/// null when they run. The ?. would then give null, and string concatenation treats null as
		/// empty, so only the appended piece would remain and no error would be raised.
		/// </summary>
		public static readonly kysyhy mxycvk = new kysyhy(mxycvj?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("渳澢獠", 63031U), kytdkl.bpqynq(1629U)));

		public static readonly kysyhy mxycvl = new kysyhy(mxycvj?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("氳攳㡺", 59150U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycvm = new kysyhy(mxycvj?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("穰縲犀犿", 62648U), kytdkl.bpqynq(1204U)));

		public static readonly kysyhy mxycvn = new kysyhy(mxycvj?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巳嶵嶯幰", 63178U), kytdkl.bpqynq(2089U)));

		/// <summary>
		/// mxycvo is a root for two chains: mxycvp is built directly on it, and mxycwk further down
		/// is as well.
		/// </summary>
		public static readonly kysyhy mxycvo = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("崱冄匑刖", 61808U), kytdkl.bpqynq(2090U)));

		/// <summary>
		/// Second level: each field from mxycvq to mxycwj starts with mxycvp's ToString() text, and
		/// that text was itself built from mxycvo's.
		/// </summary>
		public static readonly kysyhy mxycvp = new kysyhy(mxycvo?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("嵯嵪嶎崶", 59350U), kytdkl.bpqynq(2091U)));

		/// <summary>
		/// The first four suffix expressions appended here are the same calls, with the same
		/// arguments, that the mxycvj group uses. They recur again under mxycwk and mxycwz, so each
		/// call runs once per group that uses it.
		/// </summary>
		public static readonly kysyhy mxycvq = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("渳澢獠", 63031U), kytdkl.bpqynq(1629U)));

		public static readonly kysyhy mxycvr = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("氳攳㡺", 59150U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycvs = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("穰縲犀犿", 62648U), kytdkl.bpqynq(1204U)));

		public static readonly kysyhy mxycvt = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巳嶵嶯幰", 63178U), kytdkl.bpqynq(2089U)));

		public static readonly kysyhy mxycvu = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("廴弜彏廄", 63285U), kytdkl.bpqynq(2092U)));

		public static readonly kysyhy mxycvv = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("忳懈忽", 61884U), kytdkl.bpqynq(2093U)));

		public static readonly kysyhy mxycvw = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("嵴嵡岹崆", 60538U), kytdkl.bpqynq(2094U)));

		public static readonly kysyhy mxycvx = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("斖斵斳斤", 59904U), kytdkl.bpqynq(2095U)));

		public static readonly kysyhy mxycvy = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("幉幨帤幓", 62665U), kytdkl.bpqynq(2096U)));

		public static readonly kysyhy mxycvz = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("廫廦廩忴", 60348U), kytdkl.bpqynq(2097U)));

		public static readonly kysyhy mxycwa = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("彮彳影彳", 59458U), kytdkl.bpqynq(2098U)));

		public static readonly kysyhy mxycwb = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("彁徆循", 58738U), kytdkl.bpqynq(2099U)));

		public static readonly kysyhy mxycwc = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巼工幹巵", 61489U), kytdkl.bpqynq(2100U)));

		public static readonly kysyhy mxycwd = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巤岨幪帠", 58312U), kytdkl.bpqynq(2101U)));

		public static readonly kysyhy mxycwe = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("彽彯彦彷", 57451U), kytdkl.bpqynq(2102U)));

		public static readonly kysyhy mxycwf = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("岁帾岿", 60138U), kytdkl.bpqynq(2103U)));

		public static readonly kysyhy mxycwg = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("彬徤彟弿", 63284U), kytdkl.bpqynq(2104U)));

		public static readonly kysyhy mxycwh = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("忶忸怹怩", 59016U), kytdkl.bpqynq(2105U)));

		public static readonly kysyhy mxycwi = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("弿弻弾弨", 62606U), kytdkl.bpqynq(2106U)));

		public static readonly kysyhy mxycwj = new kysyhy(mxycvp?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("廦建廥弋", 61537U), kytdkl.bpqynq(2107U)));

		/// <summary>
		/// mxycwk branches off mxycvo alongside mxycvp, appending the same suffix expression that
		/// mxycvq and mxycvk use. It then serves as the prefix for mxycwl to mxycwr.
		/// </summary>
		public static readonly kysyhy mxycwk = new kysyhy(mxycvo?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("渳澢獠", 63031U), kytdkl.bpqynq(1629U)));

		/// <summary>
		/// mxycwl appends that same suffix expression a second time, this time onto mxycwk, which
		/// already ends with it.
		/// </summary>
		public static readonly kysyhy mxycwl = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("渳澢獠", 63031U), kytdkl.bpqynq(1629U)));

		public static readonly kysyhy mxycwm = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("氳攳㡺", 59150U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycwn = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("穰縲犀犿", 62648U), kytdkl.bpqynq(1204U)));

		public static readonly kysyhy mxycwo = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巳嶵嶯幰", 63178U), kytdkl.bpqynq(2089U)));

		public static readonly kysyhy mxycwp = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("廴弜彏廄", 63285U), kytdkl.bpqynq(2092U)));

		public static readonly kysyhy mxycwq = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("忳懈忽", 61884U), kytdkl.bpqynq(2093U)));

		public static readonly kysyhy mxycwr = new kysyhy(mxycwk?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("嵴嵡岹崆", 60538U), kytdkl.bpqynq(2094U)));

		/// <summary>
		/// mxycws, mxycwt and mxycwu are standalone roots. Of these, only mxycwu is reused as a
		/// prefix below.
		/// </summary>
		public static readonly kysyhy mxycws = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("學睛眶眹", 60750U), kytdkl.bpqynq(2108U)));

		public static readonly kysyhy mxycwt = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("啰峵峜崬", 58529U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycwu = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("喔嶘岏崴", 59237U), kytdkl.bpqynq(2109U)));

		/// <summary>
		/// mxycwv to mxycwx extend mxycwu. The first two reuse suffix expressions from the groups
		/// above, and the third repeats the expression that mxycwf appends to mxycvp.
		/// </summary>
		public static readonly kysyhy mxycwv = new kysyhy(mxycwu?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("氳攳㡺", 59150U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycww = new kysyhy(mxycwu?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("穰縲犀犿", 62648U), kytdkl.bpqynq(1204U)));

		public static readonly kysyhy mxycwx = new kysyhy(mxycwu?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("岁帾岿", 60138U), kytdkl.bpqynq(2103U)));

		/// <summary>
		/// A standalone value that no later field in this class builds on.
		/// </summary>
		public static readonly kysyhy mxycwy = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("嚟囻廮號", 61814U), kytdkl.bpqynq(1198U)));

		/// <summary>
		/// mxycwz heads the last group. mxycxa to mxycxh append the same eight suffix expressions,
		/// in the same order, that mxycvq to mxycvx append to mxycvp.
		/// </summary>
		public static readonly kysyhy mxycwz = new kysyhy(kysykl.gknwmm(kytdko.bpqyoa("湢漴灊汯", 63062U), kytdkl.bpqynq(2017U)));

		public static readonly kysyhy mxycxa = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("渳澢獠", 63031U), kytdkl.bpqynq(1629U)));

		public static readonly kysyhy mxycxb = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("氳攳㡺", 59150U), kytdkl.bpqynq(2088U)));

		public static readonly kysyhy mxycxc = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("穰縲犀犿", 62648U), kytdkl.bpqynq(1204U)));

		public static readonly kysyhy mxycxd = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("巳嶵嶯幰", 63178U), kytdkl.bpqynq(2089U)));

		public static readonly kysyhy mxycxe = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("廴弜彏廄", 63285U), kytdkl.bpqynq(2092U)));

		public static readonly kysyhy mxycxf = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("忳懈忽", 61884U), kytdkl.bpqynq(2093U)));

		public static readonly kysyhy mxycxg = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("嵴嵡岹崆", 60538U), kytdkl.bpqynq(2094U)));

		public static readonly kysyhy mxycxh = new kysyhy(mxycwz?.ToString() + kysykl.gknwmm(kytdko.bpqyoa("斖斵斳斤", 59904U), kytdkl.bpqynq(2095U)));

		/// <summary>
		/// Empty and protected: together with abstract, only a derived class's constructor can call
		/// it. The static setup above does not depend on it and runs regardless of any instance.
		/// </summary>
		protected kysyjn()
		{
		}
	}
}
