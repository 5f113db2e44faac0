/*
 * A wcrkvi subclass whose only instance is the one in whrxpw. yrpwho sets a to one, decodes order,
 * b, seed and base-point bytes from literals, and packs them with a qwttje built from two
 * wcrmye.sqfrgc results into a slmtdg.
 */
using Org.BouncyCastle.Math;
using slmtdg = DrabeRelCode.Extensions.wcrkvh;
using qwttje = DrabeRelCode.Extensions.wcrjio;

namespace DrabeRelCode.Extensions
{
	internal sealed partial class wcrkzk
	{
		internal class gnhhld : wcrkvi
		{
			private const int M = 409;

			private const int K1 = 87;

			private gnhhld()
			{
			}

			protected override slmtdg yrpwho()
			{
				BigInteger a = BigInteger.One;
				BigInteger order = wcrkzk.clkttz(wcrmyh.sqfrgm(
					"6EEE9246296AD8A96A3978F12BA6F32B7B7248666746204F164FD2314306C4181D8AB2E9DE52D958BD36AA382F2CAB3021ACDA7FA9386FAB12F6EC8E5046F540034CF63F3EAA376D", 58081));
				BigInteger b = wcrkzk.clkttz(wcrmyh.sqfrgm("", 61827));
				BigInteger cofactor = BigInteger.qqoaqs(wcrmye.sqfrgc(9));
				byte[] seed = wcrjdp.fsmlcx(wcrmyh.sqfrgm("", 63135));
				// param1 is passed to both wcrkvj and slmtdg as the same reference, so both hold
				// one qwttje object.
				qwttje param1 = new qwttje(wcrmye.sqfrgc(2132), wcrmye.sqfrgc(235), a, b, order, cofactor);
				wcrkvj basePoint = new wcrkvj(param1, wcrjdp.fsmlcx(wcrmyh.sqfrgm("", 61333)));
				return new slmtdg(param1, basePoint, order, cofactor,
					seed);
			}

			internal static readonly wcrkvi whrxpw = new wcrkzk.gnhhld();
		}
	}
}
