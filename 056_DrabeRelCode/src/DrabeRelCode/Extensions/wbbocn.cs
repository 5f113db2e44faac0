/*
 * Wraps one inner object in weyoos. Some constructors store their argument as it is, and others
 * wrap it in a wbbnqf together with a fixed flag expression and a tag expression. vocpmj turns a
 * loose object into an instance. qgcxnf and qgcxnh read weyoos back, using wbbocc.htutyu when it
 * is not a wbbnoh and otherwise branching on its spvvnq value. ywlppu hands encoding to the stored
 * object.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbocn : wbbnnt, wbbnqm
	{
		internal wbbnnt weyoos;

		public wbbocn(wbbocc keyTransInfo)
		{
			weyoos = keyTransInfo;
		}

		public wbbocn(wbbocb keyAgreeInfo)
		{
			// Each wrapping constructor passes the same flag expression and its own tag expression
			// to wbbnqf.
			weyoos = new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(2), keyAgreeInfo);
		}

		public wbbocn(wbbobz kekInfo)
		{
			weyoos = new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(9), kekInfo);
		}

		public wbbocn(wbbock passwordInfo)
		{
			weyoos = new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(20), passwordInfo);
		}

		public wbbocn(wbboci otherInfo)
		{
			weyoos = new wbbnqf(wbbqdx.ivdtqr(3) != 0, wbbqdx.ivdtqr(10), otherInfo);
		}

		public wbbocn(wbbnny info)
		{
			// Stored untagged, so the getters read it through wbbocc.htutyu unless it is a wbbnoh.
			weyoos = info;
		}

		public static wbbocn vocpmj(object obj)
		{
			// Null comes back as null and an existing instance comes back unchanged. A wbbnoc or
			// wbbnoh is wrapped, and anything else throws ArgumentException with the wbblwx.efqhid
			// text appended.
			if (obj == null || obj is wbbocn)
			{
				return (wbbocn)obj;
			}
			if (obj is wbbnoc)
			{
				return new wbbocn((wbbnny)(wbbnoc)obj);
			}
			if (obj is wbbnoh)
			{
				return new wbbocn((wbbnny)(wbbnoh)obj);
			}
			throw new ArgumentException(wbbqea.ivdtrb("ᶪ\u1bd9\uea37鹹", 62264) + wbblwx.efqhid(obj));
		}

		public wbbnpp qgcxnf
		{
			get
			{
				if (!(weyoos is wbbnoh tagged))
				{
					return wbbocc.htutyu(weyoos).tgefwg;
				}
				// The offset of spvvnq from ivdtqr(2) picks the decoder. Offset 3 returns a new
				// wbbnpp rather than reading the value, and an unlisted offset throws
				// InvalidOperationException.
				switch (tagged.spvvnq - wbbqdx.ivdtqr(2))
				{
				case 0:
					return wbbocb.bmpfwd(tagged, wbbqdx.ivdtqr(3) != 0).fnyfux;
				case 1:
					return ReadKekInfo(tagged).qoqule;
				case 2:
					return wbbock.ugysac(tagged, wbbqdx.ivdtqr(3) != 0).ywyxnm;
				case 3:
					return new wbbnpp(wbbqdx.ivdtqr(3));
				default:
					throw new InvalidOperationException(wbbqea.ivdtrb("", 63602));
				}
			}
		}

		/// <summary>
		/// Tells whether the getters will take the tag-switch path.
		/// </summary>
		public bool qgcxng => weyoos is wbbnoh;

		public wbbnnt qgcxnh
		{
			get
			{
				if (!(weyoos is wbbnoh tagged))
				{
					return wbbocc.htutyu(weyoos);
				}
				// Uses the same offsets as qgcxnf but returns the whole decoded object, with
				// offset 3 decoded through wbboci.ptibcy.
				switch (tagged.spvvnq - wbbqdx.ivdtqr(2))
				{
				case 0:
					return wbbocb.bmpfwd(tagged, wbbqdx.ivdtqr(3) != 0);
				case 1:
					return ReadKekInfo(tagged);
				case 2:
					return wbbock.ugysac(tagged, wbbqdx.ivdtqr(3) != 0);
				case 3:
					return wbboci.ptibcy(tagged, wbbqdx.ivdtqr(3) != 0);
				default:
					throw new InvalidOperationException(wbbqea.ivdtrb("ℨ\ud92f邚㉉뚠⏉趜䨥桾쒮뺜嚥\u2fc3賩荾", 60071));
				}
			}
		}

		private wbbobz ReadKekInfo(wbbnoh tagged)
		{
			// Unlike the other cases, this passes the tagged value's own hjgpdr result to coplxj
			// instead of the fixed flag expression.
			return wbbobz.coplxj(tagged, tagged.hjgpdr());
		}

		public override wbbnny ywlppu()
		{
			return weyoos.ywlppu();
		}
	}
}
