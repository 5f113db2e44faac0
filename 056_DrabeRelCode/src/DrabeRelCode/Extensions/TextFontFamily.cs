/*
 * Wraps a wcrmkf family record, obtained from a name through wcrmkf.lacmcw, from a System.Drawing
 * family through lacmcx, or through the wcrmke lookup in GetOrCreateFromName. Each metric getter
 * calls wcrmhh.pwtvsg with Name and the given style and returns one field of the descriptor.
 * Nothing is cached here, so every call repeats that lookup.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class TextFontFamily
	{
		internal wcrmkf familyInfo;

		private TextFontFamily(wcrmkf familyInfo)
		{
			this.familyInfo = familyInfo;
		}

		internal TextFontFamily(string familyName, bool createPlatformFamily)
		{
			familyInfo = wcrmkf.lacmcw(familyName, createPlatformFamily);
		}

		public TextFontFamily(string familyName)
		{
			familyInfo = wcrmkf.lacmcw(familyName, wcrmye.sqfrgc(2) != 0);
		}

		internal static TextFontFamily CreateFromName(string familyName, bool createPlatformFamily)
		{
			return new TextFontFamily(familyName);
		}

		/// <summary>
		/// Looks the name up first; on a miss it creates a record, passes it to wcrmke.yitgxu and
		/// wraps whatever that call returns instead of the record it created.
		/// </summary>
		internal static TextFontFamily GetOrCreateFromName(string familyName)
		{
			wcrmkf info = wcrmke.yitgxv(familyName);
			if (info == null)
			{
				info = wcrmkf.lacmcw(familyName, wcrmye.sqfrgc(3) != 0);
				info = wcrmke.yitgxu(info);
			}
			return new TextFontFamily(info);
		}

		public int GetCellAscent(wcrmjp style)
		{
			return ((wcrmhx)wcrmhh.pwtvsg(Name, style)).qiicwg;
		}

		public int GetCellDescent(wcrmjp style)
		{
			return ((wcrmhx)wcrmhh.pwtvsg(Name, style)).qiicwi;
		}

		public int GetEmHeight(wcrmjp style)
		{
			return ((wcrmhx)wcrmhh.pwtvsg(Name, style)).qiicww;
		}

		[global::System.Obsolete("Use platform API directly.")]
		public static TextFontFamily[] GetFamilies(wcrmli graphics)
		{
			throw new global::System.InvalidOperationException("");
		}

		/// <summary>
		/// Reads the same descriptor field that TextFont copies into CellSpace.
		/// </summary>
		public int GetLineSpacing(wcrmjp style)
		{
			return ((wcrmhx)wcrmhh.pwtvsg(Name, style)).qiicwq;
		}

		public bool IsStyleAvailable(wcrmjp style)
		{
			throw new global::System.InvalidOperationException("");
		}

		public string Name
		{
			get
			{
				return familyInfo.Name;
			}
		}

		[global::System.Obsolete("Use platform API directly.")]
		public static TextFontFamily[] Families => throw new global::System.InvalidOperationException("");

		internal static TextFontFamily FromFont(global::System.Drawing.Font font)
		{
			return new TextFontFamily(wcrmkf.lacmcx(font.FontFamily));
		}
	}
}
