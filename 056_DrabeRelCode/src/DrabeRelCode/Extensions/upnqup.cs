/*
 * Builds and reuses font descriptions keyed by a lowercased name plus style flags, from either a
 * name with upnqqu options or an existing System.Drawing.Font. FromName and FromFont first build a
 * key and ask upnqre.petgrs for an existing instance; on a miss they gather metrics and font data,
 * create a CachedFont and pass it to upnqre.petgrr. The private constructor derives fontInfo from
 * the font data and then reads names and bold/italic flags from it. FontStyledBase is a separate
 * base holding bold and italic flags.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Holds one font's key, metrics, data and the names and style flags read from that data.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay}")]
	internal sealed class CachedFont
	{
		private const string KeyPrefix = "tk:";

		private string displayName;

		private string internalName;

		private string familyName;

		private readonly upnqri fontInfo;

		private readonly upnquk metrics;

		private readonly upnqum fontData;

		private bool isBold;

		private bool isItalic;

		private readonly string key;

		private string styleName;

		private upnqtm simulatedStyle;

		private readonly Font font;

		private string GetStyleSuffix()
		{
			if (IsBold)
			{
				object obj;
				// Bold and italic together give a different suffix than bold alone.
				if (!IsItalic)
				{
					obj = upnrhr.qvqupl("\uE06F", 63039);
				}
				else
				{
					obj = upnrhr.qvqupl("", 60547);
				}
				return (string)obj;
			}
			if (IsItalic)
			{
				return upnrhr.qvqupl("\uE00E", 60106);
			}
			return string.Empty;
		}

		private void ReadNames()
		{
			familyName = fontInfo.toffhe.wibgvw;
			// Inside the constructor, internalName has not been assigned yet, so this always
			// replaces it with familyName there.
			if (string.IsNullOrEmpty(internalName) || internalName.StartsWith(upnrhr.qvqupl(".", 62531)))
			{
				internalName = familyName;
			}
			styleName = fontInfo.toffhe.wibgvx;
			displayName = fontInfo.toffhe.wibgvy;
			// An empty display name falls back to the family name.
			if (string.IsNullOrEmpty(displayName))
			{
				displayName = familyName;
				if (string.IsNullOrEmpty(styleName))
				{
					displayName = displayName + upnrhr.qvqupl("#", 60570) + styleName + upnrhr.qvqupl("\ue000", 59389);
				}
			}
			isBold = fontInfo.toffhj.cqhclk;
			isItalic = fontInfo.toffhj.cqhcll;
		}

		internal static string BuildKey(string name, upnqqu options)
		{
			string suffix = string.Empty;
			// When options.xbxokx is false the suffix stays empty, so the upnqtm style does not
			// change the key.
			if (options.xbxokx)
			{
				switch (options.xbxoky)
				{
				case upnqtm.usuorg:
					break;
				case upnqtm.usuorh:
					suffix = upnrhr.qvqupl("", 60309);
					break;
				case upnqtm.usuori:
					suffix = upnrhr.qvqupl("", 59619);
					break;
				case upnqtm.usuorj:
					suffix = upnrhr.qvqupl("", 60242);
					break;
				default:
					// Any upnqtm value other than the four listed, including combined flags,
					// throws here.
					throw new ArgumentOutOfRangeException(upnrhr.qvqupl("\ub627", 61806));
				}
			}
			// Lowercasing the name means names differing only in case map to the same key; a null
			// name throws.
			return string.Concat(
				upnrhr.qvqupl("", 57400),
				name.ToLowerInvariant(),
				options.hxctnu ? upnrhr.qvqupl("", 60948) : upnrhr.qvqupl("", 61608),
				options.hxctns ? upnrhr.qvqupl("", 60414) : upnrhr.qvqupl("", 58033),
				upnrhr.qvqupl("", 61065),
				suffix);
		}

		internal static string BuildKey(string name, bool bold, bool italic)
		{
			return CachedFont.BuildKey(name, new upnqqu(upnqtq.uopfuv(bold, italic)));
		}

		internal string GetDisplayText()
		{
			string text = DisplayName;
			int index = text.IndexOf(upnrhr.qvqupl("", 61282), StringComparison.OrdinalIgnoreCase);
			// The check is index > 0, so a match at the very start is left in place; otherwise
			// four characters are cut from the match, e.g. a match at 7 in a 20-character name
			// keeps characters 0–6 and 11–19.
			if (index > 0)
			{
				text = text.Substring(0, index) + text.Substring(index + 4, text.Length - index - 4);
			}
			index = text.IndexOf(upnrhr.qvqupl("\uE00F", 62489), StringComparison.OrdinalIgnoreCase);
			if (index > 0)
			{
				text = text.Substring(0, index) + text.Substring(index + 6, text.Length - index - 6);
			}
			text = text.Trim();
			text += GetStyleSuffix();
			return text;
		}

		public static CachedFont FromName(string name, upnqqu options)
		{
			string text = BuildKey(name, options);
			try
			{
				// upnqxf.trenud is paired with upnqxf.trenuf in the finally block, so trenuf runs
				// even when the lookup or the throw below fails.
				upnqxf.trenud();
				CachedFont cachedFont;
				if (upnqre.petgrs(text, out cachedFont))
				{
					return cachedFont;
				}
				upnqqt source = upnqqs.esolgx(name, options, text);
				if (source == null)
				{
					throw new InvalidOperationException(upnrhr.qvqupl("\ue0ba", 62598));
				}
				Font font = null;
				upnquk fontMetrics;
				upnqqz fontSource = source as upnqqz;
				if (fontSource != null)
				{
					font = fontSource.fxrgmk;
					fontMetrics = upnquk.mxiudl(font);
				}
				else
				{
					fontMetrics = upnquk.mxiude(name);
				}
				upnqum data = upnqqs.esolgv(source.uhntft);
				cachedFont = new CachedFont(text, fontMetrics, data, source.uhntfw, font);
				upnqre.petgrr(cachedFont);
				return cachedFont;
			}
			finally
			{
				upnqxf.trenuf();
			}
		}

		public static CachedFont FromFont(Font font)
		{
			string text = BuildFontKey(font);
			CachedFont cachedFont;
			if (upnqre.petgrs(text, out cachedFont))
			{
				return cachedFont;
			}
			upnquk fontMetrics = upnquk.mxiudl(font);
			upnqum data = upnqum.pdqtvh(text, font);
			upnqtm style = upnqtm.usuorg;
			// A style flag counts as simulated only when the Font asks for it but the data does
			// not report it, e.g. a bold italic Font whose data reports bold only gives usuorg |
			// usuori.
			if (font.Bold && !data.jbmcju.toffhj.cqhclk)
			{
				style |= upnqtm.usuorh;
			}
			if (font.Italic && !data.jbmcju.toffhj.cqhcll)
			{
				style |= upnqtm.usuori;
			}
			cachedFont = new CachedFont(text, fontMetrics, data, style, font);
			upnqre.petgrr(cachedFont);
			return cachedFont;
		}

		internal static string BuildFontKey(Font font)
		{
			string name = font.Name;
			FontStyle style = font.Style;
			return string.Concat(
				upnrhr.qvqupl("", 62255),
				name.ToLowerInvariant(),
				(style & FontStyle.Italic) == FontStyle.Italic ? upnrhr.qvqupl("", 60986) : upnrhr.qvqupl("", 62268),
				(style & FontStyle.Bold) == FontStyle.Bold ? upnrhr.qvqupl("", 59505) : upnrhr.qvqupl("", 62464),
				upnrhr.qvqupl("", 60543));
		}

		internal Font Font
		{
			get
			{
				return font;
			}
		}

		public string DisplayName
		{
			get
			{
				return displayName;
			}
		}

		internal string DebuggerDisplay => string.Format(CultureInfo.InvariantCulture, upnrhr.qvqupl("\uE0D4", 61113), FamilyName, StyleName, InternalName);

		public string FamilyName
		{
			get
			{
				return familyName;
			}
		}

		internal string InternalName => internalName;

		internal upnqri FontInfo
		{
			get
			{
				return fontInfo;
			}
		}

		public upnquk Metrics
		{
			get
			{
				return metrics;
			}
		}

		public upnqum FontData
		{
			get
			{
				return fontData;
			}
		}

		public bool IsBold
		{
			get
			{
				return isBold;
			}
		}

		public bool IsItalic
		{
			get
			{
				return isItalic;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public string StyleName
		{
			get
			{
				return styleName;
			}
		}

		public upnqtm SimulatedStyle
		{
			get
			{
				return simulatedStyle;
			}
		}

		private CachedFont(string key, upnquk metrics, upnqum fontData, upnqtm simulatedStyle, Font font)
		{
			this.key = key;
			this.metrics = metrics;
			this.fontData = fontData;
			// fontInfo must be set before ReadNames, which reads every name and flag from it.
			fontInfo = upnqri.hfegpr(fontData);
			this.font = font;
			this.simulatedStyle = simulatedStyle;
			ReadNames();
		}
	}
	internal abstract class FontStyledBase : upnqud
	{
		internal bool bold;

		internal bool italic;

		public bool Bold
		{
			get
			{
				return bold;
			}
			set
			{
				bold = value;
			}
		}

		public bool Italic
		{
			get
			{
				return italic;
			}
			set
			{
				italic = value;
			}
		}
	}
}
