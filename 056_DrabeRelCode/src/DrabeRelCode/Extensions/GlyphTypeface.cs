/*
 * Builds and caches font descriptors, created either from a family name with options or from a
 * GDI+ Font, under a key made of a lowercased name plus style parts. Both GetOrCreate overloads
 * compute the key first and return the existing entry when wbbpxs.mekhum finds one; otherwise they
 * build an instance and register it with wbbpxs.mekhul. The private constructor derives the face
 * from the font source, and Initialize then copies the family, style and display names and the
 * bold and italic flags from that face. GetStyledFaceName and GetStyleSuffix combine these into a
 * display string that ends with a style suffix.
 */
using System;
using System.Drawing;

namespace DrabeRelCode.Extensions;

[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
internal sealed class GlyphTypeface
{

	private const string KeyPrefix = "tk:";

	private string displayName;

	private string faceName;

	private string familyName;

	private readonly wbbpxw fontFace;

	private readonly wbbqay fontFamily;

	private readonly wbbqba fontSource;

	private bool isBold;

	private bool isItalic;

	private readonly string key;

	private string styleName;

	private wbbqaa styleSimulations;

	private readonly Font gdiFont;

	/// <summary>
	/// Chooses one of three suffixes for bold, bold italic or italic; when neither flag is set the
	/// result is an empty string.
	/// </summary>
	private string GetStyleSuffix()
	{
		if (this.IsBold)
		{
			if (!this.IsItalic)
			{
				return wbbqea.ivdtrb("", 60523);
			}
			return wbbqea.ivdtrb("", 61470);
		}
		if (!this.IsItalic)
		{
			return string.Empty;
		}
		return wbbqea.ivdtrb("", 60912);
	}

	private void Initialize()
	{
		this.familyName = this.fontFace.mheltl.jvorbo;
		// Face name falls back to the family name when it is empty or when it starts with the
		// given prefix.
		if (string.IsNullOrEmpty(this.faceName))
		{
			this.faceName = this.familyName;
		}
		else if (this.faceName.StartsWith(wbbqea.ivdtrb("", 58256)))
		{
			this.faceName = this.familyName;
		}
		this.styleName = this.fontFace.mheltl.jvorbp;
		this.displayName = this.fontFace.mheltl.jvorbq;
		// When the face supplies no display name, the family name is used as the base.
		if (string.IsNullOrEmpty(this.displayName))
		{
			this.displayName = this.familyName;
			if (string.IsNullOrEmpty(this.styleName))
			{
				this.displayName = this.displayName + wbbqea.ivdtrb("", 60108) + this.styleName + wbbqea.ivdtrb("", 58587);
			}
		}
		this.isBold = this.fontFace.mheltq.xoerqb;
		this.isItalic = this.fontFace.mheltq.xoerqc;
	}

	/// <summary>
	/// Key parts come from the options in a fixed order, and the family name is lowercased, so
	/// names that differ only in case share a key.
	/// </summary>
	internal static string ComputeKey(string familyName, wbbpxi options)
	{
		string simulationSuffix = string.Empty;
		// The simulation suffix is added only when options.hlycyd is set; xfcbkz adds nothing, and
		// any unlisted value throws.
		if (options.hlycyd)
		{
			switch (options.hlycye)
			{
			case wbbqaa.xfcbkz:
				break;
			case wbbqaa.xfcbla:
				simulationSuffix = wbbqea.ivdtrb("", 58920);
				break;
			case wbbqaa.xfcblb:
				simulationSuffix = wbbqea.ivdtrb("", 61681);
				break;
			case wbbqaa.xfcblc:
				simulationSuffix = wbbqea.ivdtrb("", 59970);
				break;
			default:
				throw new ArgumentOutOfRangeException(wbbqea.ivdtrb("", 62890));
			}
		}
		return string.Concat(wbbqea.ivdtrb("", 63181), familyName.ToLowerInvariant(), options.ejkidk ? wbbqea.ivdtrb("", 60105) : wbbqea.ivdtrb("", 62310), options.ejkidi ? wbbqea.ivdtrb("", 58038) : wbbqea.ivdtrb("", 59396), wbbqea.ivdtrb("", 61526), simulationSuffix);
	}

	internal static string ComputeKey(string familyName, bool isBold, bool isItalic)
	{
		return GlyphTypeface.ComputeKey(familyName, new wbbpxi(wbbqae.kdblcp(isBold, isItalic)));
	}

	internal string GetStyledFaceName()
	{
		string text = this.DisplayName;
		// Removes four characters at the first case-insensitive match, but only when the match is
		// after index 0; for example, a 12-character name with a match at index 5 keeps characters
		// 0–4 and 9–11.
		int num = text.IndexOf(wbbqea.ivdtrb("", 61372), StringComparison.OrdinalIgnoreCase);
		if (num > 0)
		{
			text = text.Substring(0, num) + text.Substring(num + 4, text.Length - num - 4);
		}
		num = text.IndexOf(wbbqea.ivdtrb("", 58145), StringComparison.OrdinalIgnoreCase);
		if (num > 0)
		{
			text = text.Substring(0, num) + text.Substring(num + 6, text.Length - num - 6);
		}
		text = text.Trim();
		return text + this.GetStyleSuffix();
	}

	internal string DebuggerDisplay => string.Format(System.Globalization.CultureInfo.InvariantCulture, wbbqea.ivdtrb("", 63157), this.FamilyName, this.StyleName, this.FaceName);

	internal string FaceName => this.faceName;

	internal wbbpxw FontFace => this.fontFace;

	public static GlyphTypeface GetOrCreate(string familyName, wbbpxi options)
	{
		string text = GlyphTypeface.ComputeKey(familyName, options);
		GlyphTypeface data;
		try
		{
			// Paired with the call in the finally block, so wbbqdt.eccxls runs even when
			// resolution throws.
			wbbqdt.eccxlq();
			if (wbbpxs.mekhum(text, out data))
			{
				return data;
			}
			wbbpxh resolved = wbbpxg.uhpmgf(familyName, options, text);
			if (resolved == null)
			{
				throw new InvalidOperationException(wbbqea.ivdtrb("", 58156));
			}
			Font font = null;
			wbbqay family;
			// Only a wbbpxn result supplies a Font; otherwise the family comes from the name and
			// GdiFont stays null.
			if (resolved is wbbpxn gdiResolved)
			{
				font = gdiResolved.beqagf;
				family = wbbqay.uidmeh(font);
			}
			else
			{
				family = wbbqay.uidmea(familyName);
			}
			wbbqba source = wbbpxg.uhpmgd(resolved.lnrrse);
			data = new GlyphTypeface(text, family, source, resolved.lnrrsh, font);
			wbbpxs.mekhul(data);
		}
		finally
		{
			wbbqdt.eccxls();
		}
		return data;
	}

	public string DisplayName => this.displayName;

	public string FamilyName => this.familyName;

	public wbbqay FontFamily => this.fontFamily;

	public wbbqba FontSource => this.fontSource;

	public bool IsBold => this.isBold;

	public bool IsItalic => this.isItalic;

	public string Key => this.key;

	public string StyleName => this.styleName;

	public wbbqaa StyleSimulations => this.styleSimulations;

	private GlyphTypeface(string key, wbbqay fontFamily, wbbqba fontSource, wbbqaa styleSimulations, Font gdiFont)
	{
		this.key = key;
		this.fontFamily = fontFamily;
		this.fontSource = fontSource;
		// Assigned before Initialize, which reads every name and style flag from this face.
		this.fontFace = wbbpxw.xwfdsk(fontSource);
		this.gdiFont = gdiFont;
		this.styleSimulations = styleSimulations;
		this.Initialize();
	}

	public static GlyphTypeface GetOrCreate(Font font)
	{
		string text = GlyphTypeface.ComputeKey(font);
		if (wbbpxs.mekhum(text, out var data))
		{
			return data;
		}
		wbbqay family = wbbqay.uidmeh(font);
		wbbqba source = wbbqba.sqrpmt(text, font);
		wbbqaa simulations = wbbqaa.xfcbkz;
		// Any style the face lacks is marked for simulation; for example, a bold italic Font on a
		// bold-only face gets only xfcblb added.
		if (font.Bold && (!source.ckrlpf.mheltq.xoerqb))
		{
			simulations |= wbbqaa.xfcbla;
		}
		if (font.Italic && (!source.ckrlpf.mheltq.xoerqc))
		{
			simulations |= wbbqaa.xfcblb;
		}
		data = new GlyphTypeface(text, family, source, simulations, font);
		wbbpxs.mekhul(data);
		return data;
	}

	/// <summary>
	/// Only the name and the Bold and Italic bits form the key, so Fonts that differ only in size
	/// share one entry.
	/// </summary>
	internal static string ComputeKey(Font font)
	{
		string name = font.Name;
		FontStyle style = font.Style;
		return string.Concat(wbbqea.ivdtrb("", 63142), name.ToLowerInvariant(), (style & FontStyle.Italic) == FontStyle.Italic ? wbbqea.ivdtrb("", 62861) : wbbqea.ivdtrb("", 62073), ((style & FontStyle.Bold) == FontStyle.Bold) ? wbbqea.ivdtrb("", 59112) : wbbqea.ivdtrb("", 59384), wbbqea.ivdtrb("", 60193));
	}

	internal Font GdiFont => this.gdiFont;
}
