/*
 * Holds a lazily built static table of uint codes indexed by upnqte values, and offers a forward
 * lookup and two reverse lookups over it. xqdraz fills the table through BuildTable on its first
 * call, then maps a key to the code stored at that index. xqdrax searches the table for a code and
 * returns the matching index as a upnqte, while xqdray runs the same search but only reports
 * whether a match was found. All three share the caoybe field. Only xqdraz creates it, so xqdrax
 * and xqdray need xqdraz to have run at least once first.
 */
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
	/// <exclude />
	internal sealed class upnqva
	{
		/// <summary>
		/// Shared table: index is a upnqte value cast to int, and the element is the uint code for
		/// it. It stays null until BuildTable runs, which happens only from xqdraz.
		/// </summary>
		internal static uint[] caoybe = null;
		/// <summary>
		/// Fills a local array and publishes it to caoybe only after every entry has been written,
		/// so later lookups never read a half-filled table.
		/// </summary>
		private static void BuildTable()
		{
			// The length comes from qvqupb, not from a literal. Any index the lines below do not
			// assign keeps the default uint value of zero.
			uint[] array = new uint[upnrho.qvqupb(285)];
			// Each line stores one code at one key index, both computed through qvqupb. If two
			// index expressions evaluate to the same number, the later line overwrites the earlier
			// one.
			array[upnrho.qvqupb(3)] = (uint)upnrho.qvqupb(3916);
			array[upnrho.qvqupb(2)] = (uint)upnrho.qvqupb(3782);
			array[upnrho.qvqupb(9)] = (uint)upnrho.qvqupb(3862);
			array[upnrho.qvqupb(20)] = (uint)upnrho.qvqupb(3869);
			array[upnrho.qvqupb(10)] = (uint)upnrho.qvqupb(3866);
			array[upnrho.qvqupb(29)] = (uint)upnrho.qvqupb(3785);
			array[upnrho.qvqupb(73)] = (uint)upnrho.qvqupb(3821);
			array[upnrho.qvqupb(48)] = (uint)upnrho.qvqupb(282);
			array[upnrho.qvqupb(4)] = (uint)upnrho.qvqupb(3783);
			array[upnrho.qvqupb(72)] = (uint)upnrho.qvqupb(3853);
			array[upnrho.qvqupb(15)] = (uint)upnrho.qvqupb(3840);
			array[upnrho.qvqupb(56)] = (uint)upnrho.qvqupb(3800);
			array[upnrho.qvqupb(55)] = (uint)upnrho.qvqupb(3817);
			array[upnrho.qvqupb(52)] = (uint)upnrho.qvqupb(3877);
			array[upnrho.qvqupb(133)] = (uint)upnrho.qvqupb(3893);
			array[upnrho.qvqupb(206)] = (uint)upnrho.qvqupb(3797);
			array[upnrho.qvqupb(74)] = (uint)upnrho.qvqupb(3809);
			array[upnrho.qvqupb(1389)] = (uint)upnrho.qvqupb(3856);
			array[upnrho.qvqupb(798)] = (uint)upnrho.qvqupb(3786);
			array[upnrho.qvqupb(153)] = (uint)upnrho.qvqupb(3806);
			array[upnrho.qvqupb(41)] = (uint)upnrho.qvqupb(3862);
			array[upnrho.qvqupb(106)] = (uint)upnrho.qvqupb(3850);
			array[upnrho.qvqupb(108)] = (uint)upnrho.qvqupb(3875);
			array[upnrho.qvqupb(110)] = (uint)upnrho.qvqupb(3795);
			array[upnrho.qvqupb(104)] = (uint)upnrho.qvqupb(3772);
			array[upnrho.qvqupb(40)] = (uint)upnrho.qvqupb(3887);
			array[upnrho.qvqupb(105)] = (uint)upnrho.qvqupb(3891);
			array[upnrho.qvqupb(107)] = (uint)upnrho.qvqupb(3837);
			array[upnrho.qvqupb(100)] = (uint)upnrho.qvqupb(3889);
			array[upnrho.qvqupb(115)] = (uint)upnrho.qvqupb(3793);
			array[upnrho.qvqupb(36)] = (uint)upnrho.qvqupb(3842);
			array[upnrho.qvqupb(99)] = (uint)upnrho.qvqupb(3801);
			array[upnrho.qvqupb(75)] = (uint)upnrho.qvqupb(3812);
			array[upnrho.qvqupb(76)] = (uint)upnrho.qvqupb(3917);
			array[upnrho.qvqupb(126)] = (uint)upnrho.qvqupb(3847);
			array[upnrho.qvqupb(120)] = (uint)upnrho.qvqupb(3918);
			array[upnrho.qvqupb(1565)] = (uint)upnrho.qvqupb(3872);
			array[upnrho.qvqupb(1566)] = (uint)upnrho.qvqupb(3841);
			array[upnrho.qvqupb(1567)] = (uint)upnrho.qvqupb(3829);
			array[upnrho.qvqupb(131)] = (uint)upnrho.qvqupb(3858);
			array[upnrho.qvqupb(31)] = (uint)upnrho.qvqupb(3770);
			array[upnrho.qvqupb(132)] = (uint)upnrho.qvqupb(3857);
			array[upnrho.qvqupb(14)] = (uint)upnrho.qvqupb(3804);
			array[upnrho.qvqupb(130)] = (uint)upnrho.qvqupb(3778);
			array[upnrho.qvqupb(94)] = (uint)upnrho.qvqupb(3885);
			array[upnrho.qvqupb(37)] = (uint)upnrho.qvqupb(3828);
			array[upnrho.qvqupb(90)] = (uint)upnrho.qvqupb(3774);
			array[upnrho.qvqupb(136)] = (uint)upnrho.qvqupb(3776);
			array[upnrho.qvqupb(34)] = (uint)upnrho.qvqupb(3791);
			array[upnrho.qvqupb(152)] = (uint)upnrho.qvqupb(3794);
			array[upnrho.qvqupb(96)] = (uint)upnrho.qvqupb(3771);
			array[upnrho.qvqupb(91)] = (uint)upnrho.qvqupb(3886);
			array[upnrho.qvqupb(138)] = (uint)upnrho.qvqupb(3894);
			array[upnrho.qvqupb(141)] = (uint)upnrho.qvqupb(3868);
			array[upnrho.qvqupb(98)] = (uint)upnrho.qvqupb(3827);
			array[upnrho.qvqupb(143)] = (uint)upnrho.qvqupb(3805);
			array[upnrho.qvqupb(158)] = (uint)upnrho.qvqupb(3839);
			array[upnrho.qvqupb(92)] = (uint)upnrho.qvqupb(167);
			array[upnrho.qvqupb(155)] = (uint)upnrho.qvqupb(3790);
			array[upnrho.qvqupb(162)] = (uint)upnrho.qvqupb(3834);
			array[upnrho.qvqupb(82)] = (uint)upnrho.qvqupb(3823);
			array[upnrho.qvqupb(93)] = (uint)upnrho.qvqupb(3919);
			array[upnrho.qvqupb(165)] = (uint)upnrho.qvqupb(3788);
			array[upnrho.qvqupb(161)] = (uint)upnrho.qvqupb(3861);
			array[upnrho.qvqupb(50)] = (uint)upnrho.qvqupb(3811);
			array[upnrho.qvqupb(154)] = (uint)upnrho.qvqupb(3864);
			array[upnrho.qvqupb(327)] = (uint)upnrho.qvqupb(3787);
			array[upnrho.qvqupb(171)] = (uint)upnrho.qvqupb(3851);
			array[upnrho.qvqupb(181)] = (uint)upnrho.qvqupb(3879);
			array[upnrho.qvqupb(1655)] = (uint)upnrho.qvqupb(3826);
			array[upnrho.qvqupb(178)] = (uint)upnrho.qvqupb(3813);
			array[upnrho.qvqupb(196)] = (uint)upnrho.qvqupb(3874);
			array[upnrho.qvqupb(175)] = (uint)upnrho.qvqupb(3859);
			array[upnrho.qvqupb(198)] = (uint)upnrho.qvqupb(3768);
			array[upnrho.qvqupb(192)] = (uint)upnrho.qvqupb(3769);
			array[upnrho.qvqupb(170)] = (uint)upnrho.qvqupb(224);
			array[upnrho.qvqupb(179)] = (uint)upnrho.qvqupb(2849);
			array[upnrho.qvqupb(188)] = (uint)upnrho.qvqupb(3883);
			array[upnrho.qvqupb(187)] = (uint)upnrho.qvqupb(3781);
			array[upnrho.qvqupb(227)] = (uint)upnrho.qvqupb(3828);
			array[upnrho.qvqupb(228)] = (uint)upnrho.qvqupb(3802);
			array[upnrho.qvqupb(201)] = (uint)upnrho.qvqupb(3873);
			array[upnrho.qvqupb(193)] = (uint)upnrho.qvqupb(3852);
			array[upnrho.qvqupb(180)] = (uint)upnrho.qvqupb(3844);
			array[upnrho.qvqupb(186)] = (uint)upnrho.qvqupb(3843);
			array[upnrho.qvqupb(38)] = (uint)upnrho.qvqupb(3878);
			array[upnrho.qvqupb(190)] = (uint)upnrho.qvqupb(3845);
			array[upnrho.qvqupb(189)] = (uint)upnrho.qvqupb(3881);
			array[upnrho.qvqupb(208)] = (uint)upnrho.qvqupb(3871);
			array[upnrho.qvqupb(191)] = (uint)upnrho.qvqupb(3830);
			array[upnrho.qvqupb(230)] = (uint)upnrho.qvqupb(3848);
			array[upnrho.qvqupb(203)] = (uint)upnrho.qvqupb(3867);
			array[upnrho.qvqupb(234)] = (uint)upnrho.qvqupb(3824);
			array[upnrho.qvqupb(207)] = (uint)upnrho.qvqupb(3822);
			array[upnrho.qvqupb(225)] = (uint)upnrho.qvqupb(3820);
			array[upnrho.qvqupb(202)] = (uint)upnrho.qvqupb(3849);
			array[upnrho.qvqupb(83)] = (uint)upnrho.qvqupb(3780);
			array[upnrho.qvqupb(238)] = (uint)upnrho.qvqupb(3890);
			array[upnrho.qvqupb(229)] = (uint)upnrho.qvqupb(3888);
			array[upnrho.qvqupb(204)] = (uint)upnrho.qvqupb(3792);
			array[upnrho.qvqupb(45)] = (uint)upnrho.qvqupb(3807);
			array[upnrho.qvqupb(210)] = (uint)upnrho.qvqupb(3836);
			array[upnrho.qvqupb(232)] = (uint)upnrho.qvqupb(3789);
			array[upnrho.qvqupb(237)] = (uint)upnrho.qvqupb(3880);
			array[upnrho.qvqupb(235)] = (uint)upnrho.qvqupb(3803);
			array[upnrho.qvqupb(205)] = (uint)upnrho.qvqupb(3831);
			array[upnrho.qvqupb(209)] = (uint)upnrho.qvqupb(3784);
			array[upnrho.qvqupb(217)] = (uint)upnrho.qvqupb(3819);
			array[upnrho.qvqupb(242)] = (uint)upnrho.qvqupb(3796);
			array[upnrho.qvqupb(221)] = (uint)upnrho.qvqupb(3825);
			array[upnrho.qvqupb(219)] = (uint)upnrho.qvqupb(3832);
			array[upnrho.qvqupb(220)] = (uint)upnrho.qvqupb(3863);
			array[upnrho.qvqupb(173)] = (uint)upnrho.qvqupb(3838);
			array[upnrho.qvqupb(172)] = (uint)upnrho.qvqupb(2884);
			array[upnrho.qvqupb(195)] = (uint)upnrho.qvqupb(3815);
			array[upnrho.qvqupb(222)] = (uint)upnrho.qvqupb(3854);
			array[upnrho.qvqupb(320)] = (uint)upnrho.qvqupb(3798);
			array[upnrho.qvqupb(177)] = (uint)upnrho.qvqupb(3810);
			array[upnrho.qvqupb(294)] = (uint)upnrho.qvqupb(3814);
			array[upnrho.qvqupb(176)] = (uint)upnrho.qvqupb(3884);
			array[upnrho.qvqupb(159)] = (uint)upnrho.qvqupb(3779);
			array[upnrho.qvqupb(160)] = (uint)upnrho.qvqupb(3799);
			array[upnrho.qvqupb(252)] = (uint)upnrho.qvqupb(3773);
			array[upnrho.qvqupb(253)] = (uint)upnrho.qvqupb(3860);
			array[upnrho.qvqupb(164)] = (uint)upnrho.qvqupb(3846);
			array[upnrho.qvqupb(163)] = (uint)upnrho.qvqupb(3767);
			array[upnrho.qvqupb(183)] = (uint)upnrho.qvqupb(3777);
			array[upnrho.qvqupb(279)] = (uint)upnrho.qvqupb(3882);
			array[upnrho.qvqupb(51)] = (uint)upnrho.qvqupb(3855);
			array[upnrho.qvqupb(281)] = (uint)upnrho.qvqupb(3816);
			array[upnrho.qvqupb(255)] = (uint)upnrho.qvqupb(3876);
			array[upnrho.qvqupb(277)] = (uint)upnrho.qvqupb(3833);
			array[upnrho.qvqupb(254)] = (uint)upnrho.qvqupb(3808);
			array[upnrho.qvqupb(278)] = (uint)upnrho.qvqupb(49);
			array[upnrho.qvqupb(11)] = (uint)upnrho.qvqupb(3870);
			array[upnrho.qvqupb(297)] = (uint)upnrho.qvqupb(3835);
			array[upnrho.qvqupb(283)] = (uint)upnrho.qvqupb(3818);
			// This entry is stored as the uint maximum directly, rather than computed through
			// qvqupb like the other entries.
			array[upnrho.qvqupb(284)] = uint.MaxValue;
			array[upnrho.qvqupb(304)] = (uint)upnrho.qvqupb(3775);
			array[upnrho.qvqupb(303)] = (uint)upnrho.qvqupb(2837);
			array[upnrho.qvqupb(357)] = (uint)upnrho.qvqupb(3892);
			// The array is assigned last, so caoybe goes from null straight to the complete table.
			caoybe = array;
		}
		/// <summary>
		/// Reverse lookup: finds an index whose stored code equals value and returns that index
		/// cast to upnqte. It does not call BuildTable, so caoybe must already have been set by
		/// xqdraz.
		/// </summary>
		public static upnqte xqdrax(uint value)
		{
			// The scan starts at the index given by qvqupb(3) and advances by qvqupb(2) each step.
			// Only the indices visited this way are compared, and the scan ends at the table
			// length.
			for (int i = upnrho.qvqupb(3); i < caoybe.Length; i += upnrho.qvqupb(2))
			{
				uint num = caoybe[i];
				uint num2 = value;
				if (num == num2)
				{
					// The first visited index that matches wins. Later duplicates of the same code
					// are never reached.
					return (upnqte)i;
				}
			}
			// When nothing matches, the caller gets -1 cast to upnqte. This value lies outside the
			// table's indices, so callers can test for it.
			return (upnqte)(-1);
		}
		/// <summary>
		/// Presence check with the same start, stride and bounds as xqdrax, so it reports a match
		/// exactly when xqdrax would return a real index. Like xqdrax, it needs caoybe to be built
		/// already.
		/// </summary>
		public static bool xqdray(uint value)
		{
			for (int i = upnrho.qvqupb(3); i < caoybe.Length; i += upnrho.qvqupb(2))
			{
				uint num = caoybe[i];
				uint num2 = value;
				if (num == num2)
				{
					// On a match, the result is whether qvqupb(2) is nonzero.
					return upnrho.qvqupb(2) != 0;
				}
			}
			// With no match, the result is whether qvqupb(3) is nonzero, the value that also
			// serves as the scan's starting index.
			return upnrho.qvqupb(3) != 0;
		}
		/// <summary>
		/// Forward lookup from key to code. It is the only member that builds the table, so it is
		/// the entry point that must run before either reverse lookup.
		/// </summary>
		public static uint xqdraz(upnqte key)
		{
			// Lazy build on first use. Every call after that reuses the same caoybe array.
			if (caoybe == null)
			{
				BuildTable();
			}
			// Keys whose int value is above the qvqupb(357) bound skip the array access and fall
			// through to the default below.
			if ((int)key <= upnrho.qvqupb(357))
			{
				return caoybe[(int)key];
			}
			// Out-of-range keys get this fallback, computed through qvqupb, instead of an
			// exception.
			return (uint)upnrho.qvqupb(3);
		}
	}
}
