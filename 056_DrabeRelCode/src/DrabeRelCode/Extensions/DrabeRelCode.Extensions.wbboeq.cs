/*
 * Looks up parameter sets by name or object identifier. A name maps to an identifier, and an
 * identifier maps to a holder or a name. fdmwwt chains the name lookup (fdmwwv) into the holder
 * lookup (fdmwwu), returning null if either step finds nothing. The nested holder builds its set
 * from hex strings for prime, a, b, order and an encoded base point, with cofactor one and no
 * seed.
 */
using System.Collections;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             Registry of named parameter sets, looked up by name or object identifier.
	///             </summary>
	internal sealed class wbboeq
	{
		internal class ParameterHolder : wbbnrf
		{
			private ParameterHolder()
			{
			}

			protected override wbbnre ymsaqh()
			{
				BigInteger prime = FromHex(wbbqea.ivdtrb("", 58861));
				BigInteger a = FromHex(wbbqea.ivdtrb("", 61522));
				BigInteger b = FromHex(wbbqea.ivdtrb("", 62449));
				byte[] seed = null;
				BigInteger order = FromHex(wbbqea.ivdtrb("", 62783));
				BigInteger cofactor = BigInteger.One;
				wbbmdh curve = ConfigureCurve(new wbbmdj(prime, a, b, order, cofactor));
				wbbnrg basePoint = CreateBasePoint(curve, wbbqea.ivdtrb("", 62930));
				return new wbbnre(curve, basePoint, order, cofactor, seed);
			}

			internal static readonly wbbnrf Instance = new ParameterHolder();
		}

		private static readonly IDictionary nameToOid;

		private static readonly IDictionary oidToHolder;

		private static readonly IDictionary oidToName;

		/// <summary>
		/// Decodes the hex text into a point on the given curve, then passes the point's ssuyvn to
		/// wbbmfc.hdqkoe before returning it.
		/// </summary>
		private static wbbnrg CreateBasePoint(wbbmdh curve, string encoding)
		{
			wbbnrg point = new wbbnrg(curve, wbblyj.lnnpjy(encoding));
			wbbmfc.hdqkoe(point.ssuyvn);
			return point;
		}

		private static wbbmdh ConfigureCurve(wbbmdh curve)
		{
			return curve;
		}

		private static BigInteger FromHex(string hex)
		{
			// Sign 1 reads the bytes as a non-negative magnitude, so a set top bit cannot make the
			// value negative.
			return new BigInteger(1, wbblyj.lnnpjy(hex));
		}

		public static wbbnre fdmwwt(string name)
		{
			wbbnps oid = fdmwwv(name);
			if (oid == null)
			{
				return null;
			}
			return fdmwwu(oid);
		}

		public static wbbnre fdmwwu(wbbnps oid)
		{
			wbbnrf holder = (wbbnrf)oidToHolder[oid];
			if (holder == null)
			{
				return null;
			}
			return holder.dggxlw;
		}

		public static wbbnps fdmwwv(string name)
		{
			// The key is wbblwx.efqhhw(name), not the raw name, so registered keys must use that
			// same form.
			return (wbbnps)nameToOid[wbblwx.efqhhw(name)];
		}

		public static string fdmwww(wbbnps oid)
		{
			return (string)oidToName[oid];
		}

		/// <summary>
		/// Lists the registered names from the values of the identifier-to-name map.
		/// </summary>
		public static System.Collections.IEnumerable irqwoh => new wbblyv(oidToName.Values);
	}
}
