/*
 * Holds a required identifier and an optional time and attribute, which it builds from parts, from
 * raw bytes or from a decoded wbbnoc sequence. The sequence constructor tells the optional fields
 * apart by element count and, for one extra element, by its type. ywlppu rebuilds a wbbnpx,
 * putting the identifier first and then time and attribute.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbboco : wbbnnt
	{
		private wbbnnz identifier;

		private wbbnpk time;

		private wbboch attribute;

		public wbboco(wbbnnz identifier, wbbnpk time, wbboch attribute)
		{
			this.identifier = identifier;
			this.time = time;
			this.attribute = attribute;
		}

		public wbboco(byte[] identifier)
			: this(identifier, null, null)
		{
		}

		public wbboco(byte[] identifier, wbbnpk time, wbboch attribute)
		{
			// Raw bytes are wrapped in a wbbnpt to become the identifier.
			this.identifier = new wbbnpt(identifier);
			this.time = time;
			this.attribute = attribute;
		}

		public wbboco(wbbnoc sequence)
		{
			identifier = wbbnnz.qmvofv(sequence[wbbqdx.ivdtqr(3)]);
			int count = sequence.xxssfi;
			// Offset 0 means identifier only. Offset 1 means one extra element, which becomes the
			// time if it is a wbbnpk and the attribute otherwise. Offset 2 means both fields, and
			// any other count throws.
			switch (count - wbbqdx.ivdtqr(2))
			{
			case 0:
				return;
			case 1:
				if ((object)sequence[wbbqdx.ivdtqr(2)] is wbbnpk)
				{
					time = (wbbnpk)(object)sequence[wbbqdx.ivdtqr(2)];
					return;
				}
				attribute = wbboch.oamrcr(sequence[wbbqdx.ivdtqr(2)]);
				return;
			case 2:
				time = (wbbnpk)(object)sequence[wbbqdx.ivdtqr(2)];
				attribute = wbboch.oamrcr(sequence[wbbqdx.ivdtqr(9)]);
				return;
			default:
				throw new ArgumentException(wbbqea.ivdtrb("륚⪷⭿쮨븏᜗\ufd81樄ᏺ끬\ue73b徘쎆穴炂", 60990));
			}
		}

		public static wbboco usdasi(wbbnoh tagged, bool explicitly)
		{
			// Unwraps the tagged value with the explicitly flag and then decodes it as a plain
			// sequence.
			return usdasj(wbbnoc.ewmxwx(tagged, explicitly));
		}

		public static wbboco usdasj(object obj)
		{
			// Null comes back as null and an instance comes back as it is; only a wbbnoc is
			// decoded, and other types throw.
			if (obj == null || obj is wbboco)
			{
				return (wbboco)obj;
			}
			if (obj is wbbnoc)
			{
				return new wbboco((wbbnoc)obj);
			}
			throw new ArgumentException(wbbqea.ivdtrb("ẚ\ud8f6㟨켪\uf364ഓ瓻䩳湴\u1af4ỳ珻逃\ue96b冕ᔒ\u096d緊珟瘆润㍻\ue1b2䫶㌛", 61572) + wbblwx.efqhid(obj));
		}

		public wbbnnz dxwwto => identifier;

		public wbbnpk dxwwtp => time;

		public wbboch dxwwtq => attribute;

		public override wbbnny ywlppu()
		{
			wbbnnt[] array = new wbbnnt[wbbqdx.ivdtqr(2)];
			array[wbbqdx.ivdtqr(3)] = identifier;
			wbbnnu vector = new wbbnnu(array);
			wbbnnu target = vector;
			// Time and attribute are handed to puybfc together, so their positions in array2 set
			// their order after the identifier.
			wbbnnt[] array2 = new wbbnnt[wbbqdx.ivdtqr(9)];
			array2[wbbqdx.ivdtqr(3)] = time;
			array2[wbbqdx.ivdtqr(2)] = attribute;
			target.puybfc(array2);
			return new wbbnpx(vector);
		}
	}
}
