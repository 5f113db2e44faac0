/*
 * Maps type names to shared type objects, and maps (type, name) pairs to typed declarations whose
 * modifier is either absent, a default, or a fixed-size descriptor. The static constructor fills
 * three tables once: namedTypes (name to type), sizedTypes (name to size descriptor) and
 * simpleTypes (types that never take a modifier). jdivvt resolves a name to a type, jdivvu wraps
 * that type with the right modifier, and jdivvr turns such a declaration back into a display name.
 * jdivvv exposes the known names.
 */
using System;
using DrabeRelCode;
using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions
{
	sealed class wbbmxv
	{
		/// <summary>
		/// Treated as "no modifier": jdivvu attaches it to non-simple types without a sized entry,
		/// and jdivvr then prints just the base type name.
		/// </summary>
		static readonly wbbnnx defaultModifier;
		/// <summary>
		/// Keys are the strings produced by wbbqea.ivdtrb. Unknown names are not stored here;
		/// jdivvt builds a new type object for them instead.
		/// </summary>
		static readonly System.Collections.IDictionary namedTypes;
		static readonly System.Collections.IDictionary sizedTypes;
		/// <summary>
		/// Membership is checked before any name lookup in jdivvu, so a type listed here never
		/// receives a modifier, whatever name it is declared with.
		/// </summary>
		static readonly wbblyx simpleTypes;

		/// <summary>
		/// defaultModifier is assigned first because the sized descriptors below pass wbbnpq.weyobq
		/// as their element modifier. Keys across all namedTypes.Add calls must be distinct, since
		/// IDictionary.Add rejects a key that is already present.
		/// </summary>
		static wbbmxv()
		{
			defaultModifier = wbbnpq.weyobq;
			namedTypes = wbblwx.efqhhs ();
			sizedTypes = wbblwx.efqhhs ();
			simpleTypes = new wbblyw ();
			namedTypes.Add (wbbqea.ivdtrb("", 62409), wbbnwg.tkgoxj);

			namedTypes.Add (wbbqea.ivdtrb("", 63288), wbbnwg.tkgoxw);
			namedTypes.Add (wbbqea.ivdtrb("", 61827), wbbnwg.tkgoxw);
			namedTypes.Add (wbbqea.ivdtrb("", 57392), wbbnwg.tkgoxw);
			namedTypes.Add (wbbqea.ivdtrb("", 62777), wbbnwg.tkgoxx);

			namedTypes.Add (wbbqea.ivdtrb("", 60220), wbbnvd.jmjffq);
			namedTypes.Add (wbbqea.ivdtrb("", 60049), wbbnvd.jmjffq);
			namedTypes.Add (wbbqea.ivdtrb("", 57605), wbbnvd.jmjffr);
			namedTypes.Add (wbbqea.ivdtrb("", 61077), wbbnvd.jmjffr);

			namedTypes.Add (wbbqea.ivdtrb("", 61017), wbbnwg.tkgoxt);
			namedTypes.Add (wbbqea.ivdtrb("", 59518), wbbnwg.tkgoxt);
			namedTypes.Add (wbbqea.ivdtrb("", 62153), wbbnwg.tkgoxt);
			namedTypes.Add (wbbqea.ivdtrb("", 62789), wbbnwg.tkgoxu);

			namedTypes.Add (wbbqea.ivdtrb("", 57426), wbbnxm.hdmyix);
			namedTypes.Add (wbbqea.ivdtrb("", 60360), wbbnxm.hdmyiy);
			namedTypes.Add (wbbqea.ivdtrb("", 57512), wbbnxm.hdmyiz);
			namedTypes.Add (wbbqea.ivdtrb("", 63267), wbbnxm.hdmyiw);

			namedTypes.Add (wbbqea.ivdtrb("", 58489), wbbnxm.hdmyix);
			namedTypes.Add (wbbqea.ivdtrb("", 58237), wbbnxm.hdmyiy);
			namedTypes.Add (wbbqea.ivdtrb("", 60422), wbbnxm.hdmyiz);
			// Several keys mapped to wbbnwg.tkgoxr here and below are built from the same ivdtrb
			// arguments as the sizedTypes entries. These are the names whose declarations jdivvr
			// prints through the size descriptor's element type.
			namedTypes.Add (wbbqea.ivdtrb("", 59255), wbbnwg.tkgoxr);

			simpleTypes.ucaivk (wbbnrk.dxqrgj);
			simpleTypes.ucaivk (wbbnrk.dxqrgk);
			simpleTypes.ucaivk (wbbnrk.dxqrgl);
			simpleTypes.ucaivk (wbbnrk.dxqrgm);

			namedTypes.Add (wbbqea.ivdtrb("", 60293), wbbnxm.hdmyik);
			namedTypes.Add (wbbqea.ivdtrb("", 57987), wbbnxm.hdmyil);
			namedTypes.Add (wbbqea.ivdtrb("", 59611), wbbnxm.hdmyim);
			namedTypes.Add (wbbqea.ivdtrb("", 59860), wbbnxm.hdmyin);

			namedTypes.Add (wbbqea.ivdtrb("", 63508), wbboab.dkahwk);
			namedTypes.Add (wbbqea.ivdtrb("", 57812), wbboab.dkahwk);
			namedTypes.Add (wbbqea.ivdtrb("", 62278), wbboab.dkahwk);
			simpleTypes.ucaivk (wbbnrk.dxqrge);

			namedTypes.Add (wbbqea.ivdtrb("", 62914), wbbnwg.tkgoxr);
			namedTypes.Add (wbbqea.ivdtrb("", 59850), wbbnwg.tkgoxr);
			namedTypes.Add (wbbqea.ivdtrb("", 61129), wbbnwg.tkgoxr);
			namedTypes.Add (wbbqea.ivdtrb("", 62349), wbbnwg.tkgoxr);

			namedTypes.Add (wbbqea.ivdtrb("", 58017), wbbnwg.tkgoxx);
			namedTypes.Add (wbbqea.ivdtrb("", 58067), wbbnwg.tkgoxx);
			namedTypes.Add (wbbqea.ivdtrb("", 59916), wbbnwg.tkgoxx);
			namedTypes.Add (wbbqea.ivdtrb("", 61884), wbbnxm.hdmyiw);

			namedTypes.Add (wbbqea.ivdtrb("", 61967), wbbnwg.tkgoxu);
			namedTypes.Add (wbbqea.ivdtrb("", 60781), wbbnwg.tkgoxu);
			namedTypes.Add (wbbqea.ivdtrb("", 63271), wbbnwg.tkgoxu);
			namedTypes.Add (wbbqea.ivdtrb("", 58045), wbbnwg.tkgoxw);

			namedTypes.Add (wbbqea.ivdtrb("", 62330), wbbnwg.tkgoxj);
			namedTypes.Add (wbbqea.ivdtrb("", 58326), wbbnwg.tkgoxl);
			namedTypes.Add (wbbqea.ivdtrb("", 60792), wbbnwg.tkgoxl);
			namedTypes.Add (wbbqea.ivdtrb("", 60818), wbbnwg.tkgoxm);

			namedTypes.Add (wbbqea.ivdtrb("", 63027), wbbnwg.tkgoxs);
			namedTypes.Add (wbbqea.ivdtrb("", 57722), wbbnwg.tkgoxs);
			namedTypes.Add (wbbqea.ivdtrb("", 62972), wbbnwg.tkgoxs);
			namedTypes.Add (wbbqea.ivdtrb("", 58253), wbbnwg.tkgoxt);

			namedTypes.Add (wbbqea.ivdtrb("", 63484), wbbnvd.jmjffs);
			namedTypes.Add (wbbqea.ivdtrb("", 60211), wbbnvd.jmjffs);
			namedTypes.Add (wbbqea.ivdtrb("", 61058), wbbnrk.dxqrhs);
			namedTypes.Add (wbbqea.ivdtrb("", 63322), wbbnrk.dxqrhs);

			simpleTypes.ucaivk (wbbnrk.dxqrhs);
			simpleTypes.ucaivk (wbbnwq.hwmcgx);
			simpleTypes.ucaivk (wbbnxm.hdmyik);
			simpleTypes.ucaivk (wbbnxm.hdmyil);

			// Each sized entry pairs an element declaration (a base type with the default
			// modifier) with a length; CreateSizedType packages both into one descriptor.
			wbbnrm sizedA = new wbbnrm (wbbnwq.hwmcgw, wbbnpq.weyobq);
			sizedTypes.Add (wbbqea.ivdtrb("", 59255), CreateSizedType (sizedA, wbbqdx.ivdtqr(41)));
			wbbnrm sizedB = new wbbnrm (wbbnxm.hdmygw, wbbnpq.weyobq);
			sizedTypes.Add (wbbqea.ivdtrb("", 62914), CreateSizedType (sizedB, wbbqdx.ivdtqr(101)));

			namedTypes.Add (wbbqea.ivdtrb("", 60703), wbbnrk.dxqrgl);
			namedTypes.Add (wbbqea.ivdtrb("", 59887), wbbnrk.dxqrgm);
			namedTypes.Add (wbbqea.ivdtrb("", 58536), wbboab.dkahwj);
			namedTypes.Add (wbbqea.ivdtrb("", 62273), wbboab.dkahwj);

			namedTypes.Add (wbbqea.ivdtrb("", 60649), wbbnrk.dxqrge);
			namedTypes.Add (wbbqea.ivdtrb("", 61144), wbbnrk.dxqrge);
			namedTypes.Add (wbbqea.ivdtrb("", 57920), wbbnrk.dxqrgj);
			namedTypes.Add (wbbqea.ivdtrb("", 60768), wbbnrk.dxqrgk);

			wbbnrm sizedC = new wbbnrm (wbbnxm.hdmygt, wbbnpq.weyobq);
			sizedTypes.Add (wbbqea.ivdtrb("", 59850), CreateSizedType (sizedC, wbbqdx.ivdtqr(79)));
			wbbnrm sizedD = new wbbnrm (wbbnxm.hdmygu, wbbnpq.weyobq);
			sizedTypes.Add (wbbqea.ivdtrb("", 61129), CreateSizedType (sizedD, wbbqdx.ivdtqr(47)));

			namedTypes.Add (wbbqea.ivdtrb("", 61369), wbbnwg.tkgoxv);
			namedTypes.Add (wbbqea.ivdtrb("", 60674), wbbnwg.tkgoxv);
			namedTypes.Add (wbbqea.ivdtrb("", 61616), wbbnwg.tkgoxv);
			namedTypes.Add (wbbqea.ivdtrb("", 60522), wbbnwg.tkgoxs);

			namedTypes.Add (wbbqea.ivdtrb("", 60330), wbbnwg.tkgoxm);
			namedTypes.Add (wbbqea.ivdtrb("", 57414), wbbnwg.tkgoxm);
			namedTypes.Add (wbbqea.ivdtrb("", 59171), wbbnwg.tkgoxm);
			namedTypes.Add (wbbqea.ivdtrb("", 62206), wbbnwg.tkgoxv);

			simpleTypes.ucaivk (wbbnxm.hdmyim);
			simpleTypes.ucaivk (wbbnxm.hdmyin);
			simpleTypes.ucaivk (wbboab.dkahwj);
			simpleTypes.ucaivk (wbboab.dkahwk);

			wbbnrm sizedE = new wbbnrm (wbbnxm.hdmygv, wbbnpq.weyobq);
			sizedTypes.Add (wbbqea.ivdtrb("", 62349), CreateSizedType (sizedE, wbbqdx.ivdtqr(54)));
		}

		/// <summary>
		/// Checks a fixed list of known types in order and returns the string mapped to the first
		/// match. Any other type falls back to its own xbchit. The element types used in the sized
		/// entries (hwmcgw, hdmygw, hdmygt, hdmygu, hdmygv) all have a case here.
		/// </summary>
		static string GetTypeName (wbbnps type)
		{
			if (wbbnwg.tkgoyq.Equals (type))
				return wbbqea.ivdtrb("", 62123);

			if (wbbnwq.hwmcgw.Equals (type))
				return wbbqea.ivdtrb("", 62590);
			if (wbbnxm.hdmygw.Equals (type))
				return wbbqea.ivdtrb("", 58899);
			if (wbbnxm.hdmygt.Equals (type))
				return wbbqea.ivdtrb("", 63277);
			if (wbbnxm.hdmygu.Equals (type))
				return wbbqea.ivdtrb("", 60404);
			if (wbbnxm.hdmygv.Equals (type))
				return wbbqea.ivdtrb("", 60697);
			if (wbbnxm.hdmygx.Equals (type))
				return wbbqea.ivdtrb("", 59353);
			if (wbbnxm.hdmygy.Equals (type))
				return wbbqea.ivdtrb("", 59745);
			if (wbbnvd.jmjffn.Equals (type))
				return wbbqea.ivdtrb("", 61601);
			if (wbbnvd.jmjffm.Equals (type))
				return wbbqea.ivdtrb("", 57832);
			if (wbbnvd.jmjffo.Equals (type))
				return wbbqea.ivdtrb("", 59227);
			if (wbboab.dkahwd.Equals (type))
				return wbbqea.ivdtrb("", 62121);
			return type.xbchit;
		}

		/// <summary>
		/// Builds a display name for a declaration. A null or default modifier yields the plain
		/// base name. For tkgoxr the modifier is read as a size descriptor and its element's type
		/// is named; for dxqrgi one entry is taken from the modifier's collection. A suffix is then
		/// appended in both cases.
		/// </summary>
		internal static string jdivvr (wbbnrm type)
		{
			wbbnnt modifier = type.lhjrpf;
			if (modifier == null || defaultModifier.Equals (modifier))
				return type.lhjrpd.xbchit;

			if (type.lhjrpd.Equals (wbbnwg.tkgoxr))
				return GetTypeName (wbbnwl.tnrqqx (modifier).uopjao.lhjrpd) + wbbqea.ivdtrb("", 61741);
			if (type.lhjrpd.Equals (wbbnrk.dxqrgi))
				return GetTypeName ((wbbnps)wbbnoc.ewmxww (modifier) [wbbqdx.ivdtqr(3)]) + wbbqea.ivdtrb("", 63585);

			// A non-default modifier on any other base type still yields only the base name.
			return type.lhjrpd.xbchit;
		}

		/// <summary>
		/// The descriptor stores the element declaration, a tkgoxp declaration wrapping that same
		/// element, the size, and a second fixed count.
		/// </summary>
		static wbbnwl CreateSizedType (wbbnrm elementType, int size)
		{
			return new wbbnwl (elementType, new wbbnrm (wbbnwg.tkgoxp, elementType), new wbbnpp (size), new wbbnpp (wbbqdx.ivdtqr(2)));
		}

		/// <summary>
		/// The name is normalized with efqhhw before lookup, and the normalized form is what an
		/// unknown type is built from. Unknown names get a fresh object on every call, so two
		/// lookups of the same unknown name return separate instances.
		/// </summary>
		internal static wbbnps jdivvt (string name)
		{
			name = wbblwx.efqhhw (name);
			if (namedTypes.Contains (name))
				return (wbbnps)namedTypes [name];
			return new wbbnps (name);
		}

		/// <summary>
		/// Simple types ignore the name. Otherwise the normalized name selects a sized descriptor,
		/// or falls back to the default modifier, which jdivvr treats like no modifier.
		/// </summary>
		internal static wbbnrm jdivvu (wbbnps type, string name)
		{
			if (simpleTypes.ucaivn (type))
				return new wbbnrm (type);

			name = wbblwx.efqhhw (name);
			if (sizedTypes.Contains (name))
				return new wbbnrm (type, (wbbnnt)sizedTypes [name]);
			return new wbbnrm (type, defaultModifier);
		}

		/// <summary>
		/// Only namedTypes keys are exposed, wrapped in wbblyv. sizedTypes keys appear only through
		/// their own namedTypes entries.
		/// </summary>
		internal static System.Collections.IEnumerable jdivvv ()
		{
			return new wbblyv (namedTypes.Keys);
		}
	}
}
