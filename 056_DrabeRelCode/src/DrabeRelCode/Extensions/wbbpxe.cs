/*
 * Records which characters of a font are used and the glyph index each maps to, plus a set of
 * glyph indices to keep. Characters come in through dnnpib (dnnphz feeds it text decoded from a
 * generated byte array), raw glyph indices through dnnpic, and dnnpid returns the collected
 * indices sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbpxe
	{
		internal wbbpxv mhyyis;

		public char mhyyiv;

		public Dictionary<char, int> mhyyit = new Dictionary<char, int>();

		/// <summary>
		/// Used as a set: only the keys matter, and every value stored is null.
		/// </summary>
		public Dictionary<int, object> mhyyiu = new Dictionary<int, object>();

		/// <summary>
		/// Lowest character added so far; dnnpib lowers it with Math.Min and raises mhyyiv with
		/// Math.Max.
		/// </summary>
		public char mhyyiw = (char)wbbqdx.ivdtqr(247);

		public wbbpxe(wbbpxv font)
		{
			mhyyis = font;
		}

		internal void dnnphz()
		{
			byte[] array = new byte[wbbqdx.ivdtqr(1758)];
			byte[] array2 = array;
			for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(1758); i += wbbqdx.ivdtqr(2))
			{
				byte b = (byte)(i + wbbqdx.ivdtqr(79));
				array2[i] = b;
			}
			string s = wbbpte.uhondn.GetString(array2, wbbqdx.ivdtqr(3), array2.Length);
			dnnpib(s);
		}

		internal bool dnnpia(char character)
		{
			return mhyyit.ContainsKey(character);
		}

		public void dnnpib(string text)
		{
			if (text == null)
			{
				return;
			}
			bool flag = mhyyis.ikaamm.mhelth.jvoqzf;
			int length = text.Length;
			for (int index = wbbqdx.ivdtqr(3); index < length; index += wbbqdx.ivdtqr(2))
			{
				char c = text[index];
				if (mhyyit.ContainsKey(c))
				{
					continue;
				}
				char c2 = c;
				if (!flag)
				{
					// When the font's flag is off, the lookup uses the character with bits from a
					// masked font value, but the map below still keys on the unmodified character.
					c2 = (char)(c | (mhyyis.ikaamm.mheltq.jvorcq & wbbqdx.ivdtqr(1686)));
				}
				int glyph = mhyyis.ueqadr(c2);
				mhyyit.Add(c, glyph);
				mhyyiw = (char)Math.Min(mhyyiw, c);
				mhyyiu[glyph] = null;
				mhyyiv = (char)Math.Max(mhyyiv, c);
			}
		}

		public void dnnpic(string glyphs)
		{
			if (glyphs == null)
			{
				return;
			}
			int length = glyphs.Length;
			for (int index = wbbqdx.ivdtqr(3); index < length; index += wbbqdx.ivdtqr(2))
			{
				int glyph = glyphs[index];
				mhyyiu[glyph] = null;
			}
		}

		public int[] dnnpid()
		{
			int[] array = new int[mhyyiu.Count];
			mhyyiu.Keys.CopyTo(array, wbbqdx.ivdtqr(3));
			Array.Sort(array);
			return array;
		}
	}
}
