/*
 * Supplies a fixed catalogue of 141 ready-made kytdif values, one per static property, for other
 * code to read by name. Each property builds its value the same way. It passes one kytdhj member,
 * the result of kytdkl.bpqynt(4), and a flag made from kytdkl.bpqynq(2) to the kytdif constructor.
 * Only the kytdhj member changes between properties, stepping in name order from ribtgw to ribtmg.
 * Nothing is cached here, so every read constructs a new object and calls both kytdkl methods
 * again.
 */
namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Being internal and static, the class cannot be instantiated and is visible only inside its
	/// own assembly, so callers reach the properties through the type name, as in
	/// DefinitionPresets.Preset001. It has no fields or constructor, so adding a property touches
	/// nothing else here. Renaming or renumbering one changes the name every caller compiles
	/// against.
	/// </summary>
	internal static class DefinitionPresets
	{
		/// <summary>
		/// The body after =&gt; runs on every read rather than once, so two reads of Preset001 give
		/// two separate kytdif objects. Whether those compare equal depends on kytdif and on what
		/// the kytdkl calls return each time. Arguments are evaluated left to right: kytdhj.ribtgw
		/// is read first, then bpqynt(4) is called, then bpqynq(2). If those calls share state
		/// inside kytdkl, this is the order they see.
		/// </summary>
		public static kytdif Preset001 => new kytdif(kytdhj.ribtgw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// This matches Preset001 except for the first argument, ribtgx in place of ribtgw. The
		/// third argument is a bool made by comparing a numeric result with zero: if bpqynq(2)
		/// returns 0 the flag is false, and any other value, 1 or -1 alike, gives true.
		/// </summary>
		public static kytdif Preset002 => new kytdif(kytdhj.ribtgx, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset003 => new kytdif(kytdhj.ribtgy, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset004 => new kytdif(kytdhj.ribtgz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// Preset001 to Preset004 are the only presets drawn from the g run, ribtgw to ribtgz. That
		/// is why the counting rule used further down works from n - 5 for Preset005 onward, with
		/// ribtha here as the first h member.
		/// </summary>
		public static kytdif Preset005 => new kytdif(kytdhj.ribtha, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset006 => new kytdif(kytdhj.ribthb, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset007 => new kytdif(kytdhj.ribthc, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset008 => new kytdif(kytdhj.ribthd, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset009 => new kytdif(kytdhj.ribthe, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset010 => new kytdif(kytdhj.ribthf, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset011 => new kytdif(kytdhj.ribthg, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset012 => new kytdif(kytdhj.ribthh, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset013 => new kytdif(kytdhj.ribthi, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset014 => new kytdif(kytdhj.ribthj, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset015 => new kytdif(kytdhj.ribthk, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset016 => new kytdif(kytdhj.ribthl, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset017 => new kytdif(kytdhj.ribthm, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset018 => new kytdif(kytdhj.ribthn, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset019 => new kytdif(kytdhj.ribtho, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset020 => new kytdif(kytdhj.ribthp, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset021 => new kytdif(kytdhj.ribthq, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset022 => new kytdif(kytdhj.ribthr, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset023 => new kytdif(kytdhj.ribths, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset024 => new kytdif(kytdhj.ribtht, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset025 => new kytdif(kytdhj.ribthu, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset026 => new kytdif(kytdhj.ribthv, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// Mapping a property number to its kytdhj member: counting ribtgw as 1, gx, gy and gz make
		/// 2 to 4, and the h run covers 5 to 30. So ribthw, the 23rd letter in that run, lands at 4
		/// + 23 = 27, matching Preset027. The same count places ribthz at 30 on Preset030.
		/// </summary>
		public static kytdif Preset027 => new kytdif(kytdhj.ribthw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset028 => new kytdif(kytdhj.ribthx, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset029 => new kytdif(kytdhj.ribthy, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset030 => new kytdif(kytdhj.ribthz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// The i run starts here, with ribtia at position 4 + 26 + 1 = 31. For any property number
		/// n from 5 to 141, (n - 5) / 26 picks the letter run, with h as 0, i as 1, j as 2, k as 3,
		/// l as 4 and m as 5. The letter within that run is (n - 5) % 26, counting a as 0. For
		/// Preset031 that gives 26 / 26 = 1 for i and remainder 0 for a.
		/// </summary>
		public static kytdif Preset031 => new kytdif(kytdhj.ribtia, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset032 => new kytdif(kytdhj.ribtib, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset033 => new kytdif(kytdhj.ribtic, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset034 => new kytdif(kytdhj.ribtid, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset035 => new kytdif(kytdhj.ribtie, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset036 => new kytdif(kytdhj.ribtif, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset037 => new kytdif(kytdhj.ribtig, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset038 => new kytdif(kytdhj.ribtih, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset039 => new kytdif(kytdhj.ribtii, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset040 => new kytdif(kytdhj.ribtij, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset041 => new kytdif(kytdhj.ribtik, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset042 => new kytdif(kytdhj.ribtil, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset043 => new kytdif(kytdhj.ribtim, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset044 => new kytdif(kytdhj.ribtin, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset045 => new kytdif(kytdhj.ribtio, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset046 => new kytdif(kytdhj.ribtip, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset047 => new kytdif(kytdhj.ribtiq, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset048 => new kytdif(kytdhj.ribtir, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset049 => new kytdif(kytdhj.ribtis, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// Every property passes the same argument 4 to bpqynt and 2 to bpqynq. Any difference
		/// between two presets read back to back therefore comes either from the kytdhj member or
		/// from what those calls return on that particular call.
		/// </summary>
		public static kytdif Preset050 => new kytdif(kytdhj.ribtit, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset051 => new kytdif(kytdhj.ribtiu, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset052 => new kytdif(kytdhj.ribtiv, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset053 => new kytdif(kytdhj.ribtiw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset054 => new kytdif(kytdhj.ribtix, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset055 => new kytdif(kytdhj.ribtiy, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset056 => new kytdif(kytdhj.ribtiz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset057 => new kytdif(kytdhj.ribtja, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset058 => new kytdif(kytdhj.ribtjb, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset059 => new kytdif(kytdhj.ribtjc, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset060 => new kytdif(kytdhj.ribtjd, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset061 => new kytdif(kytdhj.ribtje, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset062 => new kytdif(kytdhj.ribtjf, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset063 => new kytdif(kytdhj.ribtjg, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset064 => new kytdif(kytdhj.ribtjh, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset065 => new kytdif(kytdhj.ribtji, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset066 => new kytdif(kytdhj.ribtjj, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset067 => new kytdif(kytdhj.ribtjk, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset068 => new kytdif(kytdhj.ribtjl, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset069 => new kytdif(kytdhj.ribtjm, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset070 => new kytdif(kytdhj.ribtjn, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset071 => new kytdif(kytdhj.ribtjo, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset072 => new kytdif(kytdhj.ribtjp, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset073 => new kytdif(kytdhj.ribtjq, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset074 => new kytdif(kytdhj.ribtjr, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset075 => new kytdif(kytdhj.ribtjs, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset076 => new kytdif(kytdhj.ribtjt, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset077 => new kytdif(kytdhj.ribtju, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset078 => new kytdif(kytdhj.ribtjv, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset079 => new kytdif(kytdhj.ribtjw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset080 => new kytdif(kytdhj.ribtjx, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset081 => new kytdif(kytdhj.ribtjy, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset082 => new kytdif(kytdhj.ribtjz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// ribtka opens the k run: (83 - 5) / 26 = 3 selects k, and (83 - 5) % 26 = 0 selects a.
		/// </summary>
		public static kytdif Preset083 => new kytdif(kytdhj.ribtka, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset084 => new kytdif(kytdhj.ribtkb, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset085 => new kytdif(kytdhj.ribtkc, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset086 => new kytdif(kytdhj.ribtkd, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset087 => new kytdif(kytdhj.ribtke, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset088 => new kytdif(kytdhj.ribtkf, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset089 => new kytdif(kytdhj.ribtkg, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset090 => new kytdif(kytdhj.ribtkh, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset091 => new kytdif(kytdhj.ribtki, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset092 => new kytdif(kytdhj.ribtkj, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset093 => new kytdif(kytdhj.ribtkk, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset094 => new kytdif(kytdhj.ribtkl, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset095 => new kytdif(kytdhj.ribtkm, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset096 => new kytdif(kytdhj.ribtkn, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset097 => new kytdif(kytdhj.ribtko, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset098 => new kytdif(kytdhj.ribtkp, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset099 => new kytdif(kytdhj.ribtkq, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset100 => new kytdif(kytdhj.ribtkr, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset101 => new kytdif(kytdhj.ribtks, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset102 => new kytdif(kytdhj.ribtkt, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset103 => new kytdif(kytdhj.ribtku, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset104 => new kytdif(kytdhj.ribtkv, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset105 => new kytdif(kytdhj.ribtkw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset106 => new kytdif(kytdhj.ribtkx, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset107 => new kytdif(kytdhj.ribtky, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset108 => new kytdif(kytdhj.ribtkz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset109 => new kytdif(kytdhj.ribtla, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset110 => new kytdif(kytdhj.ribtlb, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset111 => new kytdif(kytdhj.ribtlc, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset112 => new kytdif(kytdhj.ribtld, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset113 => new kytdif(kytdhj.ribtle, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset114 => new kytdif(kytdhj.ribtlf, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset115 => new kytdif(kytdhj.ribtlg, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset116 => new kytdif(kytdhj.ribtlh, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset117 => new kytdif(kytdhj.ribtli, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset118 => new kytdif(kytdhj.ribtlj, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset119 => new kytdif(kytdhj.ribtlk, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset120 => new kytdif(kytdhj.ribtll, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset121 => new kytdif(kytdhj.ribtlm, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset122 => new kytdif(kytdhj.ribtln, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset123 => new kytdif(kytdhj.ribtlo, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset124 => new kytdif(kytdhj.ribtlp, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset125 => new kytdif(kytdhj.ribtlq, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset126 => new kytdif(kytdhj.ribtlr, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset127 => new kytdif(kytdhj.ribtls, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset128 => new kytdif(kytdhj.ribtlt, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset129 => new kytdif(kytdhj.ribtlu, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset130 => new kytdif(kytdhj.ribtlv, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset131 => new kytdif(kytdhj.ribtlw, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset132 => new kytdif(kytdhj.ribtlx, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset133 => new kytdif(kytdhj.ribtly, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset134 => new kytdif(kytdhj.ribtlz, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// The final m run is short, holding only seven members here, ribtma through ribtmg, for
		/// Preset135 to Preset141. For this one, (135 - 5) / 26 = 5 gives m and the remainder 0
		/// gives a.
		/// </summary>
		public static kytdif Preset135 => new kytdif(kytdhj.ribtma, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset136 => new kytdif(kytdhj.ribtmb, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset137 => new kytdif(kytdhj.ribtmc, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset138 => new kytdif(kytdhj.ribtmd, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset139 => new kytdif(kytdhj.ribtme, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		public static kytdif Preset140 => new kytdif(kytdhj.ribtmf, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);

		/// <summary>
		/// This is the last preset: 141 - 5 = 136, then 136 / 26 = 5 picks the m run and 136 % 26 =
		/// 6 picks g, giving ribtmg. The 141 properties map one to one onto the consecutive members
		/// from ribtgw to ribtmg, so no two presets share a kytdhj member.
		/// </summary>
		public static kytdif Preset141 => new kytdif(kytdhj.ribtmg, kytdkl.bpqynt(4), kytdkl.bpqynq(2) != 0);
	}
}
