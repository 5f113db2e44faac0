/*
 * A wcrkvi subclass whose only instance is the one in its static whrxpw field. yrpwho assembles
 * its slmtdg from a as zero, b as one, an order decoded from a literal, and a qwttje built with
 * two wcrmye.sqfrgc results.
 */
using Org.BouncyCastle.Math;
using slmtdg = DrabeRelCode.Extensions.wcrkvh;
using qwttje = DrabeRelCode.Extensions.wcrjio;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrkzk
	{
		internal class gnhhlc : wcrkvi
		{
			private const int M = 409;

			private const int K1 = 87;

			private gnhhlc()
			{
			}

			protected override slmtdg yrpwho()
			{
				BigInteger a = BigInteger.Zero;
				BigInteger b = BigInteger.One;
				BigInteger order = wcrkzk.clkttz(wcrmyh.sqfrgm("2EE70F64F9C02CD54E12CAB54FCC1B9E291299E763E4106DC8A0CBAAF 646E0EE76ABEC93DDAE0D92C2CD15965C2AFD2F29D5E7FB53F5F0CCC94E0AA0F59BAB34F11F1B6A953BAF", 57452));
				// This type passes no seed, so slmtdg receives null here.
				byte[] seed = null;
				BigInteger cofactor = BigInteger.qqoaqs(wcrmye.sqfrgc(10));
				qwttje param1 = new qwttje(wcrmye.sqfrgc(2132), wcrmye.sqfrgc(235), a, b, order, cofactor);
				wcrkvj basePoint = new wcrkvj(param1, wcrjdp.fsmlcx(wcrmyh.sqfrgm("", 62793)));
				return new slmtdg(param1, basePoint, order, cofactor,
					seed);
			}

			internal static readonly wcrkvi whrxpw = new wcrkzk.gnhhlc();
		}
	}
}
