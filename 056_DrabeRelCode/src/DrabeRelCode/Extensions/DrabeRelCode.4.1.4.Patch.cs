/*
 * Writes integers to a stream with the most significant byte first, and manages font selection by
 * name and style. FontLoader looks a font up in a cache by key, builds its data from a platform
 * font or a .ttf embedded in the executing assembly, wraps it in a face object, and stores that
 * face back in the cache. FontSettings holds process-wide rendering and provider settings that can
 * only be changed under the rules its setters check. FontMetrics is a base class that holds
 * per-font measurements and names and builds lowercase style keys.
 */
using DrabeRelCode;
namespace DrabeRelCode.Extensions {
    using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Xml.Linq;
	using System.Drawing;

	/// <summary>
	/// Wraps a stream and emits each multi-byte value high byte first, whatever the machine's own
	/// byte order.
	/// </summary>
	internal class BigEndianStreamWriter
	{
		private System.IO.Stream stream;
		public BigEndianStreamWriter(System.IO.Stream baseStream)
		{
			stream = baseStream;
		}

		internal System.IO.Stream BaseStream
		{
			get
			{
				return stream;
			}
		}

		public void Close()
		{
			Close(true);
		}

		/// <summary>
		/// Passing false leaves the underlying stream open but still drops the reference, so the
		/// writer cannot be used after either overload of Close.
		/// </summary>
		public void Close(bool closeStream)
		{
			if (stream != null && closeStream)
			{
				stream.Close();
				stream.Dispose();
			}
			stream = null;
		}

		public void Write(byte[] buffer)
		{
			stream.Write(buffer, 0, buffer.Length);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}

		public void WriteByte(byte value)
		{
			stream.WriteByte(value);
		}

		public void WriteByte(int value)
		{
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// Shifts right and keeps the low byte of each shift, so 0x01020304 is written as 01 02 03
		/// 04.
		/// </summary>
		public void WriteInt32(int value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		public void WriteInt16(short value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// The cast keeps only the low 16 bits, so 0x12345 becomes 0x2345 and is written as 23 45.
		/// </summary>
		public void WriteInt16(int value)
		{
			WriteInt16((short)value);
		}

		public void WriteUInt32(uint value)
		{
			stream.WriteByte((byte)(value >> 24));
			stream.WriteByte((byte)(value >> 16));
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		public void WriteUInt16(ushort value)
		{
			stream.WriteByte((byte)(value >> 8));
			stream.WriteByte((byte)value);
		}

		/// <summary>
		/// Truncates the same way as the signed overload, so -1 is written as FF FF.
		/// </summary>
		public void WriteUInt16(int value)
		{
			WriteUInt16((ushort)value);
		}

		/// <summary>
		/// The getter narrows the stream's long position to int.
		/// </summary>
		public int Position
		{
			get
			{
				return (int)stream.Position;
			}

			set
			{
				stream.Position = value;
			}
		}

	}

	internal static class FontSettings
	{
		public const string PlatformDefault = "PlatformDefault";

		/// <summary>
		/// Paired with renderingModeSet so the mode can be fixed once and then only confirmed.
		/// </summary>
		private static upnqje renderingMode;

		private static bool renderingModeSet;

		private static upnqqx fontProvider;

		/// <summary>
		/// The first read with nothing set assigns the default upnqje.edxrsz through the setter,
		/// which fixes it for later writes.
		/// </summary>
		public static upnqje RenderingMode
		{
			get
			{
				if (!renderingModeSet)
				{
					RenderingMode = upnqje.edxrsz;
				}
				return renderingMode;
			}

			// Set-once rule: the first assignment stores the value, a repeat of the same value is
			// accepted, and a different value throws InvalidOperationException. upnqxf.trenuf runs
			// in finally, so it follows upnqxf.trenud even when the setter throws.
			set
			{
				try
				{
					upnqxf.trenud();
					if (renderingModeSet)
					{
						if (renderingMode != value)
						{
							throw new InvalidOperationException();
						}
					}
					else
					{
						renderingMode = value;
					}
					renderingModeSet = true;
				}
				finally
				{
					upnqxf.trenuf();
				}
			}
		}

		public static upnqqx FontProvider
		{
			get
			{
				return fontProvider;
			}

			// Null is rejected before upnqxf.trenud is called. Assigning the current provider
			// returns early with no check, and the finally block still runs upnqxf.trenuf. Any
			// other provider is refused while upnqqs.qkarfu is true.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				try
				{
					upnqxf.trenud();
					if (fontProvider == value)
					{
						return;
					}
					if (upnqqs.qkarfu)
					{
						throw new InvalidOperationException();
					}
					fontProvider = value;
				}
				finally
				{
					upnqxf.trenuf();
				}
			}
		}
	}


	internal static class FontLoader
	{
		private static Dictionary<string, string> embeddedFonts;

		/// <summary>
		/// Matches the lowercased file name without its extension against each key and returns the
		/// first match in dictionary order, or null. It depends on LoadResourceNames having filled
		/// embeddedFonts.
		/// </summary>
		private static string FindResourceName(string fontName)
		{
			fontName = fontName.ToLower();
			foreach (KeyValuePair<string, string> keyValuePair in embeddedFonts)
			{
				if (Path.GetFileNameWithoutExtension(keyValuePair.Key).ToLower() == fontName)
				{
					return keyValuePair.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the whole resource into a byte array before building the font data, so both
		/// streams can be disposed before upnqum.pdqtvd is called. A font with no matching resource
		/// throws an Exception whose message names fontName plus ".ttf".
		/// </summary>
		private static upnqum LoadEmbeddedFont(string fontName, string fontKey)
		{
			byte[] array = null;
			// Resource names are scanned only on the first call that needs them.
			if (embeddedFonts == null)
			{
				LoadResourceNames();
			}
			string text = FindResourceName(fontName);
			if (string.IsNullOrEmpty(text))
			{
				throw new Exception("Embedded font not found: " + fontName + ".ttf");
			}
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(text);
				try
				{
					manifestResourceStream.CopyTo(memoryStream);
					memoryStream.Position = 0L;
					array = memoryStream.ToArray();
				}
				finally
				{
					if (manifestResourceStream != null)
					{
						((IDisposable)manifestResourceStream).Dispose();
					}
				}
			}
			finally
			{
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
			return upnqum.pdqtvd(fontKey, array);
		}

		/// <summary>
		/// Maps each embedded .ttf resource to the text after the last dot of its extensionless
		/// name, keeping the extension. For "Assembly.Fonts.Arial.ttf" the last dot sits at index
		/// 14, so 15 characters are removed and the key is "Arial.ttf". Two resources that end in
		/// the same file name make Add throw.
		/// </summary>
		private static void LoadResourceNames()
		{
			embeddedFonts = new Dictionary<string, string>();
			string[] array = (from name in Assembly.GetExecutingAssembly().GetManifestResourceNames()
							  where name.EndsWith(".ttf")
							  select name).ToArray<string>();
			string[] array2 = array;
			for (int index = 0; index < array2.Length; index++)
			{
				string text = array2[index];
				int num = Path.GetFileNameWithoutExtension(text).LastIndexOf('.') + 1;
				string text2 = text.Remove(0, num);
				embeddedFonts.Add(text2, text);
			}
		}

		/// <summary>
		/// With a key, a cached face is returned at once. Otherwise the font data is built, and a
		/// null result is returned without being cached. A new face is stored under the key before
		/// it is returned.
		/// </summary>
		internal static upnqqt GetFont(string fontName, upnqqu fontStyle, string fontKey)
		{
			if (!string.IsNullOrEmpty(fontKey))
			{
				upnqqt result;
				if (upnqqs.esolgy(fontKey, out result))
				{
					return result;
				}
				upnqum fontData = CreateFontData(fontName, fontStyle, out Font systemFont, fontKey);
				if (fontData == null)
				{
					return null;
				}
				// When the style's xbxokx flag is set, its hxctnv and hxctnw values are passed
				// straight through as the bold and italic flags.
				if (fontStyle.xbxokx)
				{
					result = new SystemFontFace(fontKey, fontStyle.hxctnv, fontStyle.hxctnw, systemFont);
				}
				else
				{
					if (systemFont == null)
					{
						result = new upnqqt(fontKey);
					}
					else
					{
						// Bold or italic is simulated only when the platform font asks for it and
						// the flags read from the font data are not set.
						bool flag = systemFont.Bold && !fontData.jbmcju.toffhj.cqhclk;
						bool flag2 = systemFont.Italic && !fontData.jbmcju.toffhj.cqhcll;
						result = new SystemFontFace(fontKey, flag, flag2, systemFont);
					}
				}
				upnqqs.esolgq(fontKey, result);
				return result;
			}
			// An empty key is replaced with one derived from the name and style, and the call
			// repeats so the lookup and the cache entry use that key.
			string text = upnqup.miietw(fontName, fontStyle);
			fontKey = text;
			return GetFont(fontName, fontStyle, fontKey);
		}

		/// <summary>
		/// Builds the style from the two flags and derives the key before calling the internal
		/// overload.
		/// </summary>
		public static upnqqt GetFont(string fontName, bool bold, bool italic)
		{
			upnqqu fontStyle = new upnqqu(upnqtq.uopfuv(bold, italic));
			return GetFont(fontName, fontStyle, upnqup.miietw(fontName, fontStyle));
		}

		internal static upnqum CreateFontData(string fontName, upnqqu style, out Font systemFont, string fontKey)
		{
			if (string.IsNullOrEmpty(fontKey))
			{
				string text = upnqup.miietw(fontName, style);
				fontKey = text;
			}
			// Masks to the low two bits, which are Bold (1) and Italic (2) in
			// System.Drawing.FontStyle, so a value of 7 becomes 3 and underline and strikeout are
			// dropped.
			FontStyle fontStyle = (FontStyle)((int)style.xbxokw & 3);
			systemFont = upnqtq.uopfux(fontName, 12.0, fontStyle, out upnqum fontData);
			// Fallback order: use the data returned with the platform font, else load an embedded
			// font when no platform font was found, else build the data from the platform font.
			if (fontData == null)
			{
				if (systemFont == null)
				{
					fontData = LoadEmbeddedFont(fontName, fontKey);
				}
				else
				{
					fontData = upnqum.pdqtvh(fontKey, systemFont);
				}
			}
			return fontData;
		}
	}


	/// <summary>
	/// A cached face that also keeps the System.Drawing font it was created from.
	/// </summary>
	internal sealed class SystemFontFace : upnqqt
	{
		private readonly Font systemFont;

		public SystemFontFace(string fontKey, bool simulateBold, bool simulateItalic, Font font) : base(fontKey, simulateBold, simulateItalic)
		{
			systemFont = font;
		}

		public Font SystemFont
		{
			get
			{
				return systemFont;
			}
		}
	}

	/// <summary>
	/// The constructor is protected, so instances come only from subclasses, which fill the metrics
	/// through the protected setters.
	/// </summary>
	internal class FontMetrics
	{
		private	int unitsPerEm;

		private int ascent;

		private int descent;

		private string familyName;

		private int weight;

		private string postScriptName;

		private bool isFixedPitch;

		private float italicAngle;

		private readonly string key;


		private int boundingBoxLeft;

		private int boundingBoxBottom;

		private int boundingBoxRight;

		private int boundingBoxTop;

		private int lineGap;

		private int capHeight;

		private int xHeight;

		private int stemV;

		private string fullName;

		private string styleName;

		private int underlinePosition;

		private int underlineThickness;

		private int strikeoutPosition;

		private int strikeoutSize;

		private int averageWidth;

		protected FontMetrics(string fontKey)
		{
			key = fontKey;
		}

		internal static string GetFamilyName(upnquj font)
		{
			return font.jnxyyb.dbcjqf;
		}

		internal static string NormalizeName(string name)
		{
			return name.ToLowerInvariant();
		}

		internal static string GetStyleKey(string name, upnqsz style)
		{
			return FontMetrics.GetStyleKey(name, (style & upnqsz.cvuokh) == upnqsz.cvuokh, (style & upnqsz.cvuoki) == upnqsz.cvuoki);
		}

		/// <summary>
		/// Produces a lowercased name followed by fixed style words. ("Arial", true, false) gives
		/// "arial Regular Bold Regular ", with the trailing space kept.
		/// </summary>
		internal static string GetStyleKey(string name, bool bold, bool italic)
		{
			return name.ToLowerInvariant() + " Regular " + (bold ? "Bold Regular " : string.Empty) + (italic ? "Italic Regular " : string.Empty);
		}

		public int UnitsPerEm
		{
			get
			{
				return unitsPerEm;
			}

			protected set
			{
				unitsPerEm = value;
			}
		}

		public int Ascent
		{
			get
			{
				return ascent;
			}

			protected set
			{
				ascent = value;
			}
		}

		public int Descent
		{
			get
			{
				return descent;
			}

			protected set
			{
				descent = value;
			}
		}

		public string FamilyName
		{
			get
			{
				return familyName;
			}
			private set
			{
				familyName = value;
			}
		}

		public int Weight
		{
			get
			{
				return weight;
			}
			private set
			{
				weight = value;
			}
		}

		public string PostScriptName
		{
			get
			{
				return postScriptName;
			}

			protected set
			{
				postScriptName = value;
			}
		}

		/// <summary>
		/// Returns true unless a subclass overrides it. IsSubsettable follows the same pattern.
		/// </summary>
		public virtual bool IsEmbeddable
		{
			get
			{
				return true;
			}
		}

		public bool IsFixedPitch
		{
			get
			{
				return isFixedPitch;
			}
			private set
			{
				isFixedPitch = value;
			}
		}

		public virtual bool IsSubsettable
		{
			get
			{
				return true;
			}
		}

		public float ItalicAngle
		{
			get
			{
				return italicAngle;
			}

			protected set
			{
				italicAngle = value;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public int BoundingBoxLeft
		{
			get
			{
				return boundingBoxLeft;
			}

			protected set
			{
				boundingBoxLeft = value;
			}
		}

		public int BoundingBoxBottom
		{
			get
			{
				return boundingBoxBottom;
			}

			protected set
			{
				boundingBoxBottom = value;
			}
		}

		public int BoundingBoxRight
		{
			get
			{
				return boundingBoxRight;
			}

			protected set
			{
				boundingBoxRight = value;
			}
		}

		public int BoundingBoxTop
		{
			get
			{
				return boundingBoxTop;
			}

			protected set
			{
				boundingBoxTop = value;
			}
		}

		public int LineGap
		{
			get
			{
				return lineGap;
			}

			protected set
			{
				lineGap = value;
			}
		}

		public int CapHeight
		{
			get
			{
				return capHeight;
			}

			protected set
			{
				capHeight = value;
			}
		}

		public int XHeight
		{
			get
			{
				return xHeight;
			}

			protected set
			{
				xHeight = value;
			}
		}

		public int StemV
		{
			get
			{
				return stemV;
			}

			protected set
			{
				stemV = value;
			}
		}

		public string FullName
		{
			get
			{
				return fullName;
			}
			private set
			{
				fullName = value;
			}
		}

		public string StyleName
		{
			get
			{
				return styleName;
			}
			private set
			{
				styleName = value;
			}
		}

		public int UnderlinePosition
		{
			get
			{
				return underlinePosition;
			}

			protected set
			{
				underlinePosition = value;
			}
		}

		public int UnderlineThickness
		{
			get
			{
				return underlineThickness;
			}

			protected set
			{
				underlineThickness = value;
			}
		}

		public int StrikeoutPosition
		{
			get
			{
				return strikeoutPosition;
			}

			protected set
			{
				strikeoutPosition = value;
			}
		}

		public int StrikeoutSize
		{
			get
			{
				return strikeoutSize;
			}

			protected set
			{
				strikeoutSize = value;
			}
		}

		public int AverageWidth
		{
			get
			{
				return averageWidth;
			}

			protected set
			{
				averageWidth = value;
			}
		}
	}
}
