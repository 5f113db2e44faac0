/*
 * Provides font support: a bit-flag style holder, a big-endian stream writer, set-once platform
 * and provider settings, a loader that turns a family name and style into a font face, and a base
 * class for font metrics. GetFont takes or builds a string key, returns the face that
 * wcrmhi.fufgcw yields for that key, and otherwise calls LoadFontData. LoadFontData first asks
 * wcrmkg.ftnlsq for a System.Drawing Font and font data, and falls back to fonts embedded as
 * manifest resources of the executing assembly. The index of embedded resources is built on the
 * first embedded lookup and shared by all later ones. A newly built face is handed to
 * wcrmhi.fufgco under the same key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Style and SimulatedStyle use the same bit layout, as the properties test it: bit 1 is bold
    /// and bit 2 is italic. For example, Style 3 makes IsBold, IsItalic and IsBoldItalic all true,
    /// while Style 1 makes only IsBold true.
    /// </summary>
    internal sealed class FontOptions
    {
        public wcrmjp Style;

        /// <summary>
        /// When true, GetFont takes the simulated bold and italic flags straight from
        /// SimulatedStyle and skips comparing the Font's style with the font data.
        /// </summary>
        public bool UseSimulatedStyle;

        public wcrmkc SimulatedStyle;

        /// <summary>
        /// Leaves UseSimulatedStyle false and SimulatedStyle at its default of zero, so both
        /// IsSimulated properties read false.
        /// </summary>
        public FontOptions(wcrmjp style)
        {
            this.Style = style;
        }

        /// <summary>
        /// Only this constructor sets UseSimulatedStyle, so options built here always take the
        /// simulated branch in GetFont.
        /// </summary>
        public FontOptions(wcrmjp style, wcrmkc simulatedStyle)
        {
            this.Style = style;
            this.UseSimulatedStyle = true;
            this.SimulatedStyle = simulatedStyle;
        }

        public bool IsBold
        {
            get
            {
                return ((int)this.Style & 1) == 1;
            }
        }

        public bool IsBoldItalic
        {
            get
            {
                // Both bits must be set: Style 2 gives 2 & 3 = 2, which is not 3, so an
                // italic-only style reads false here.
                return ((int)this.Style & 3) == 3;
            }
        }

        public bool IsItalic
        {
            get
            {
                return ((int)this.Style & 2) == 2;
            }
        }

        public bool IsSimulatedBold
        {
            get
            {
                return ((int)this.SimulatedStyle & 1) == 1;
            }
        }

        public bool IsSimulatedItalic
        {
            get
            {
                return ((int)this.SimulatedStyle & 2) == 2;
            }
        }
    }

    /// <summary>
    /// Writes multi-byte integers most significant byte first, one WriteByte call per byte, with no
    /// buffering of its own. For example, WriteInt32(0x01020304) emits 01 02 03 04.
    /// </summary>
    internal class BigEndianWriter
    {
        private Stream stream;

        public BigEndianWriter(Stream stream)
        {
            this.stream = stream;
        }

        internal Stream BaseStream
        {
            get
            {
                return this.stream;
            }
        }

        public void Close()
        {
            this.Close(true);
        }

        /// <summary>
        /// Close(false) detaches the writer without closing the stream, so the caller keeps
        /// ownership of it. After either overload the field is null, and any later Write or
        /// Position call throws NullReferenceException.
        /// </summary>
        public void Close(bool closeStream)
        {
            if (this.stream != null && closeStream)
            {
                this.stream.Close();
                this.stream.Dispose();
            }
            this.stream = null;
        }

        public void Write(byte[] buffer)
        {
            this.stream.Write(buffer, 0, buffer.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            this.stream.Write(buffer, offset, count);
        }

        public void WriteByte(byte value)
        {
            this.stream.WriteByte(value);
        }

        public void WriteByte(int value)
        {
            // Only the low eight bits survive the cast: 300 is written as 44, which is 300 minus
            // 256.
            this.stream.WriteByte((byte)value);
        }

        public void WriteInt32(int value)
        {
            // The cast to byte keeps the low eight bits of each shift, so negative values come out
            // in two's complement: -1 writes FF FF FF FF.
            this.stream.WriteByte((byte)(value >> 24));
            this.stream.WriteByte((byte)(value >> 16));
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        public void WriteInt16(short value)
        {
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        /// <summary>
        /// Truncates to the low 16 bits before writing: 70000 becomes 4464 (0x1170), written as 11
        /// 70.
        /// </summary>
        public void WriteInt16(int value)
        {
            this.WriteInt16((short)value);
        }

        public void WriteUInt32(uint value)
        {
            this.stream.WriteByte((byte)(value >> 24));
            this.stream.WriteByte((byte)(value >> 16));
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        public void WriteUInt16(ushort value)
        {
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        /// <summary>
        /// Same truncation as the signed overload: 65537 becomes 1 and is written as 00 01.
        /// </summary>
        public void WriteUInt16(int value)
        {
            this.WriteUInt16((ushort)value);
        }

        public int Position
        {
            get
            {
                return (int)this.stream.Position;
            }
            set
            {
                this.stream.Position = (long)value;
            }
        }
    }

    /// <summary>
    /// Each setter runs between wcrmnv.akjrgx and wcrmnv.akjrgz, with akjrgz in a finally block, so
    /// it runs even when a setter throws or returns early.
    /// </summary>
    internal static class FontPlatform
    {
        public const string PlatformDefaultName = "PlatformDefault";

        private static wcrlzu platform;

        private static bool platformSet;

        private static wcrmhn provider;

        /// <summary>
        /// Reading Platform before any assignment stores (wcrlzu)1 through the setter, so the first
        /// read fixes the value. After that, setting the same value returns quietly and setting a
        /// different one throws InvalidOperationException.
        /// </summary>
        public static wcrlzu Platform
        {
            get
            {
                if (!platformSet)
                {
                    Platform = (wcrlzu)1;
                }
                return platform;
            }
            set
            {
                try
                {
                    wcrmnv.akjrgx();
                    if (platformSet)
                    {
                        if (platform == value)
                        {
                            return;
                        }
                        throw new InvalidOperationException(wcrmyh.sqfrgm("", 63026));
                    }
                    platform = value;
                    platformSet = true;
                }
                finally
                {
                    wcrmnv.akjrgz();
                }
            }
        }

        /// <summary>
        /// The getter returns null until a provider is assigned. Null throws ArgumentNullException
        /// before the guarded section starts, and assigning the current instance returns early. A
        /// different instance throws when wcrmhi.fnkpcn is true and otherwise replaces the old one,
        /// so unlike Platform it can change more than once.
        /// </summary>
        public static wcrmhn Provider
        {
            get
            {
                return provider;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                try
                {
                    wcrmnv.akjrgx();
                    if ((object)provider == (object)value)
                    {
                        return;
                    }
                    if (wcrmhi.fnkpcn)
                    {
                        throw new InvalidOperationException(wcrmyh.sqfrgm("", 58998));
                    }
                    provider = value;
                }
                finally
                {
                    wcrmnv.akjrgz();
                }
            }
        }
    }

    internal static class EmbeddedFontLoader
    {
        /// <summary>
        /// Maps the trailing file-name part of each font resource, as BuildResourceIndex computes
        /// it, to the full manifest resource name; it is null until the first embedded load.
        /// </summary>
        private static Dictionary<string, string> fontResources;

        /// <summary>
        /// The match ignores case and the extension of each key, and the first hit in the
        /// dictionary's enumeration order wins; it returns null when nothing matches. fontResources
        /// must already be built.
        /// </summary>
        private static string FindResourceName(string familyName)
        {
            familyName = familyName.ToLower();
            foreach (KeyValuePair<string, string> entry in fontResources)
            {
                if (Path.GetFileNameWithoutExtension(entry.Key).ToLower() == familyName)
                {
                    return entry.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Throws a plain Exception when no resource matches, so a missing embedded family surfaces
        /// from GetFont as an exception, not as a null. Otherwise the whole resource is copied into
        /// memory, and the key and bytes go to wcrmlc.ainmnl.
        /// </summary>
        private static wcrmlc LoadEmbeddedFont(string familyName, string key)
        {
            byte[] data;
            if (fontResources == null)
            {
                BuildResourceIndex();
            }
            string resourceName = FindResourceName(familyName);
            if (string.IsNullOrEmpty(resourceName))
            {
                throw new Exception(wcrmyh.sqfrgm("ôǟɧȪíȹȢȩȨ", 59243));
            }
            using (MemoryStream buffer = new MemoryStream())
            {
                using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    resource.CopyTo(buffer);
                    buffer.Position = 0L;
                    data = buffer.ToArray();
                }
            }
            return wcrmlc.ainmnl(key, data);
        }

        /// <summary>
        /// Keeps only resource names that end with the suffix from wcrmyh.sqfrgm and keys each one
        /// by the text after the last dot before its extension. For example, "A.B.Fonts.Arial.ttf"
        /// loses ".ttf" to give "A.B.Fonts.Arial", whose last dot sits at index 9. Removing the
        /// first 10 characters leaves the key "Arial.ttf", which FindResourceName compares as
        /// "arial".
        /// </summary>
        private static void BuildResourceIndex()
        {
            fontResources = new Dictionary<string, string>();
            string[] resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            string[] fontNames = resourceNames.Where(name => name.EndsWith(wcrmyh.sqfrgm("", 61008))).ToArray();
            for (int i = 0; i < fontNames.Length; i++)
            {
                string resourceName = fontNames[i];
                int start = Path.GetFileNameWithoutExtension(resourceName).LastIndexOf('.') + 1;
                string fileName = resourceName.Remove(0, start);
                // Dictionary.Add throws ArgumentException when two resources give the same key,
                // such as the same file name under two namespaces.
                fontResources.Add(fileName, resourceName);
            }
        }

        /// <summary>
        /// An empty key is rebuilt from the family and options with wcrmlf.rtmekq. A null from
        /// LoadFontData returns null without storing anything, so the same request runs the lookup
        /// again next time.
        /// </summary>
        internal static wcrmhj GetFont(string familyName, FontOptions options, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                key = wcrmlf.rtmekq(familyName, options);
            }
            wcrmhj result;
            if (wcrmhi.fufgcw(key, out result))
            {
                return result;
            }
            Font font;
            wcrmlc fontData = EmbeddedFontLoader.LoadFontData(familyName, options, out font, key);
            if (fontData == null)
            {
                return null;
            }
            // In this branch font may be null, for example when the data came from an embedded
            // resource.
            if (options.UseSimulatedStyle)
            {
                result = new SystemFontFace(key, options.IsSimulatedBold, options.IsSimulatedItalic, font);
            }
            else if (font == null)
            {
                result = new wcrmhj(key);
            }
            else
            {
                // Bold is simulated only when the Font asks for bold and the font data's bgqkru
                // flag is false. For example, a bold Font paired with regular-only data gives
                // simulateBold true; italic is handled the same way through bgqkrv.
                bool simulateBold = font.Bold && !fontData.wefdxx.dlkbzj.bgqkru;
                bool simulateItalic = font.Italic && !fontData.wefdxx.dlkbzj.bgqkrv;
                result = new SystemFontFace(key, simulateBold, simulateItalic, font);
            }
            // Only non-null faces reach this call, and they are stored under the same key that was
            // checked above.
            wcrmhi.fufgco(key, result);
            return result;
        }

        /// <summary>
        /// The options come from wcrmkg.ftnlso with UseSimulatedStyle false, and the key is
        /// computed here, so the internal overload never has to rebuild it.
        /// </summary>
        public static wcrmhj GetFont(string familyName, bool bold, bool italic)
        {
            FontOptions options = new FontOptions(wcrmkg.ftnlso(bold, italic));
            return EmbeddedFontLoader.GetFont(familyName, options, wcrmlf.rtmekq(familyName, options));
        }

        /// <summary>
        /// If wcrmkg.ftnlsq supplies font data, that data is returned as is, and font still carries
        /// whatever Font the call produced. Otherwise a null font falls back to embedded resources,
        /// and a non-null font is converted with wcrmlc.ainmnp.
        /// </summary>
        internal static wcrmlc LoadFontData(string familyName, FontOptions options, out Font font, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                key = wcrmlf.rtmekq(familyName, options);
            }
            // The mask keeps only bits 1 and 2, which line up with FontStyle.Bold (1) and
            // FontStyle.Italic (2), so style 3 becomes Bold | Italic and any higher bits are
            // dropped.
            FontStyle fontStyle = (FontStyle)((int)options.Style & 3);
            wcrmlc fontData;
            font = wcrmkg.ftnlsq(familyName, wcrmye.sqfrgf(59), fontStyle, out fontData);
            if (fontData != null)
            {
                return fontData;
            }
            if (font == null)
            {
                // LoadEmbeddedFont builds the resource index on first use and throws when the
                // family is absent, so that exception propagates through here to GetFont's caller.
                fontData = EmbeddedFontLoader.LoadEmbeddedFont(familyName, key);
            }
            else
            {
                fontData = wcrmlc.ainmnp(key, font);
            }
            return fontData;
        }
    }

    /// <summary>
    /// Pairs the wcrmhj base data with the System.Drawing Font it came from. The Font can be null
    /// when the face was built in GetFont's simulated-style branch.
    /// </summary>
    internal sealed class SystemFontFace : wcrmhj
    {
        private readonly Font font;

        public SystemFontFace(string key, bool simulateBold, bool simulateItalic, Font font) : base(key, simulateBold, simulateItalic)
        {
            this.font = font;
        }

        public Font Font
        {
            get
            {
                return this.font;
            }
        }
    }

    /// <summary>
    /// Name is fixed by the constructor. Most metrics have protected setters for subclasses, while
    /// FullName, Weight, IsFixedPitch, PostScriptName and StyleName can only be set inside this
    /// class.
    /// </summary>
    internal class FontMetricsBase
    {
        private int ascent;

        private int descent;

        private int lineGap;

        private string fullName;

        private int weight;

        private string familyName;

        private bool isFixedPitch;

        private float italicAngle;

        private readonly string name;

        private int unitsPerEm;

        private int capHeight;

        private int xHeight;

        private int stemV;

        private int stemH;

        private int boxLeft;

        private int boxTop;

        private int boxRight;

        private string postScriptName;

        private string styleName;

        private int boxBottom;

        private int underlinePosition;

        private int underlineThickness;

        private int strikeoutPosition;

        private int strikeoutSize;

        protected FontMetricsBase(string name)
        {
            this.name = name;
        }

        internal static string GetFamilyName(wcrmkz font)
        {
            return font.ftowjo.ycrsbc;
        }

        /// <summary>
        /// ToLowerInvariant keeps names independent of the current culture, so a name with "I"
        /// lowers the same way under every locale.
        /// </summary>
        internal static string NormalizeName(string name)
        {
            return name.ToLowerInvariant();
        }

        /// <summary>
        /// Reads bold from bit 1 and italic from bit 2, the same layout FontOptions uses.
        /// </summary>
        internal static string BuildKey(string name, wcrmjp style)
        {
            return FontMetricsBase.BuildKey(name, ((int)style & 1) == 1, ((int)style & 2) == 2);
        }

        /// <summary>
        /// The lowered name is always followed by one separator, and the bold part and then the
        /// italic part are added only when their flags are true. A regular style's key is therefore
        /// just the name plus the separator, and bold-italic always puts the bold part first.
        /// </summary>
        internal static string BuildKey(string name, bool bold, bool italic)
        {
            return name.ToLowerInvariant() + wcrmyh.sqfrgm("", 62519) + (bold ? wcrmyh.sqfrgm("", 62035) : string.Empty) + (italic ? wcrmyh.sqfrgm("", 61970) : string.Empty);
        }

        public int Ascent
        {
            get
            {
                return this.ascent;
            }
            protected set
            {
                this.ascent = value;
            }
        }

        public int Descent
        {
            get
            {
                return this.descent;
            }
            protected set
            {
                this.descent = value;
            }
        }

        public int LineGap
        {
            get
            {
                return this.lineGap;
            }
            protected set
            {
                this.lineGap = value;
            }
        }

        public string FullName
        {
            get
            {
                return this.fullName;
            }
            private set
            {
                this.fullName = value;
            }
        }

        public int Weight
        {
            get
            {
                return this.weight;
            }
            private set
            {
                this.weight = value;
            }
        }

        public string FamilyName
        {
            get
            {
                return this.familyName;
            }
            protected set
            {
                this.familyName = value;
            }
        }

        /// <summary>
        /// Defaults to false; subclasses can override it to mark a symbolic font.
        /// </summary>
        public virtual bool IsSymbolic
        {
            get
            {
                return false;
            }
        }

        public bool IsFixedPitch
        {
            get
            {
                return this.isFixedPitch;
            }
            private set
            {
                this.isFixedPitch = value;
            }
        }

        /// <summary>
        /// Defaults to false; subclasses can override it for vertical fonts.
        /// </summary>
        public virtual bool IsVertical
        {
            get
            {
                return false;
            }
        }

        public float ItalicAngle
        {
            get
            {
                return this.italicAngle;
            }
            protected set
            {
                this.italicAngle = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public int UnitsPerEm
        {
            get
            {
                return this.unitsPerEm;
            }
            protected set
            {
                this.unitsPerEm = value;
            }
        }

        public int CapHeight
        {
            get
            {
                return this.capHeight;
            }
            protected set
            {
                this.capHeight = value;
            }
        }

        public int XHeight
        {
            get
            {
                return this.xHeight;
            }
            protected set
            {
                this.xHeight = value;
            }
        }

        public int StemV
        {
            get
            {
                return this.stemV;
            }
            protected set
            {
                this.stemV = value;
            }
        }

        public int StemH
        {
            get
            {
                return this.stemH;
            }
            protected set
            {
                this.stemH = value;
            }
        }

        public int BoxLeft
        {
            get
            {
                return this.boxLeft;
            }
            protected set
            {
                this.boxLeft = value;
            }
        }

        public int BoxTop
        {
            get
            {
                return this.boxTop;
            }
            protected set
            {
                this.boxTop = value;
            }
        }

        public int BoxRight
        {
            get
            {
                return this.boxRight;
            }
            protected set
            {
                this.boxRight = value;
            }
        }

        public string PostScriptName
        {
            get
            {
                return this.postScriptName;
            }
            private set
            {
                this.postScriptName = value;
            }
        }

        public string StyleName
        {
            get
            {
                return this.styleName;
            }
            private set
            {
                this.styleName = value;
            }
        }

        public int BoxBottom
        {
            get
            {
                return this.boxBottom;
            }
            protected set
            {
                this.boxBottom = value;
            }
        }

        public int UnderlinePosition
        {
            get
            {
                return this.underlinePosition;
            }
            protected set
            {
                this.underlinePosition = value;
            }
        }

        public int UnderlineThickness
        {
            get
            {
                return this.underlineThickness;
            }
            protected set
            {
                this.underlineThickness = value;
            }
        }

        public int StrikeoutPosition
        {
            get
            {
                return this.strikeoutPosition;
            }
            protected set
            {
                this.strikeoutPosition = value;
            }
        }

        public int StrikeoutSize
        {
            get
            {
                return this.strikeoutSize;
            }
            protected set
            {
                this.strikeoutSize = value;
            }
        }
    }
}
