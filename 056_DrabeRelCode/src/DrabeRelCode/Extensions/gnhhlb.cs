/*
 * Supplies fixed values for a wcrkvi subclass: yrpwho builds a qwttje from four wcrmye.sqfrgc
 * results plus a, b, order and cofactor, makes a wcrkvj from that qwttje and decoded bytes, and
 * returns both with the seed in one slmtdg.
 */
using Org.BouncyCastle.Math;
using slmtdg = DrabeRelCode.Extensions.wcrkvh;
using qwttje = DrabeRelCode.Extensions.wcrjio;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrkzk
	{
		internal partial class gnhhlb : wcrkvi
		{
			protected override slmtdg yrpwho()
			{
				BigInteger a = BigInteger.One;
				BigInteger cofactor = BigInteger.qqoaqs(wcrmye.sqfrgc(9));
				BigInteger order = wcrkzk.clkttz(wcrmyh.sqfrgm("", 61952));
				BigInteger b = wcrkzk.clkttz(wcrmyh.sqfrgm("", 60625));
				byte[] seed = wcrjdp.fsmlcx(wcrmyh.sqfrgm("", 58840));
				qwttje param1 = new qwttje(wcrmye.sqfrgc(2128), wcrmye.sqfrgc(29), wcrmye.sqfrgc(47), wcrmye.sqfrgc(54), a, b, order, cofactor);
				wcrkvj basePoint = new wcrkvj(param1, wcrjdp.fsmlcx(wcrmyh.sqfrgm("", 61961)));
				return new slmtdg(param1, basePoint, order, cofactor, seed);
			}

			/// <summary>
			/// A shared instance, created by the static initializer when the type is first used.
			/// </summary>
			internal static readonly wcrkvi whrxpw = new wcrkzk.gnhhlb();
		}
	}
}
