/*
 * Takes a snapshot of an IPdfFont that can be written to and read back from JSON. The copy
 * constructor copies the font's scalar metrics and names. It also wraps each descendant font and
 * font resource in its serializable counterpart, so the nested lists hold only serializable types.
 * Because of opt-in serialization, only members marked JsonProperty are written. The lists and the
 * cached pattern bytes travel through wrapper properties, and Document, DocumentId and PageIndex
 * are not written at all. GetHashCode adds the numeric fields together and then XORs in the hashes
 * of the strings, resources and descendant fonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using IronSoftware;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DrabeRelCode;
using Iron.BarCode.Extensions;

namespace Iron.BarCode.Extensions
{
    #region Pdf Objects

    /// <summary>
    /// Serializable Font Object
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    class SerializedPdfFont : IPdfFont, ISerializedPdfObject, IronSoftware.IDocumentObject, IronSoftware.IFontObject, IronSoftware.IJsonSerializable
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        [JsonConstructor]
        internal SerializedPdfFont() { }

        /// <summary>
        /// SerializedPdfFont Copy Constructor
        /// </summary>
        /// <param name="font"></param>
        internal SerializedPdfFont(IPdfFont font)
        {
            // Document, DocumentId and PageIndex are kept only in memory: none of them is a JSON
            // member, so they are lost after a round trip through ToJson.
            ObjNum = font.ObjNum;
            Document = font.Document;
            DocumentId = font.DocumentId;
            FontData = font.FontData;
            FontSize = font.FontSize;
            IsEmbedded = font.IsEmbedded;
            Name = font.Name;
            PageIndex = font.PageIndex;
            HasMissingCharactersPreprocessed = font.HasMissingCharactersPreprocessed;
            Type = font.Type;
            this.MoreComplexGlyphs = font.MoreComplexGlyphs;
            this.AscenderHeight = font.AscenderHeight;
            this.Leading = font.Leading;
            this.MaxHeight = font.MaxHeight;
            this.NumberOfGlyphs = font.NumberOfGlyphs;
            this.BBoxLeft = font.BBoxLeft;
            this.BBoxTop = font.BBoxTop;
            this.BBoxRight = font.BBoxRight;
            this.BBoxBottom = font.BBoxBottom;
            this.UnitsPerEm = font.UnitsPerEm;
            this.UpperBoundY = font.UpperBoundY;
            this.LowerBoundY = font.LowerBoundY;
            this.CloudMapFontName = font.CloudMapFontName;
            this.SubFontName = font.SubFontName;
            this.LastCachedPatternFontData = font.LastCachedPatternFontData;
            this.FamilyName = font.FamilyName;
            this.BaseFontName = font.BaseFontName;
            this.StyleName = font.StyleName;
            this.PostScriptName = font.PostScriptName;
            this.FontFileName = font.FontFileName;

            // Each descendant font is wrapped recursively through this same constructor, so every
            // level of the tree holds only SerializedPdfFont. SerializableDescendantFonts depends
            // on this for its cast, and font.DescendantFonts must not be null here.
            var descendantFonts = new List<SerializedPdfFont>();
            foreach (IPdfFont descendantFont in font.DescendantFonts)
                descendantFonts.Add(new SerializedPdfFont(descendantFont));
            this.DescendantFonts = descendantFonts;

            // Wrapping every resource here is what lets SerializableFontResources cast each
            // element later, and font.FontResources must not be null.
            var fontResources = new List<SerializedPdfFontResource>();
            foreach (IPdfFontResource fontResource in font.FontResources)
                fontResources.Add(new SerializedPdfFontResource(fontResource));
            this.FontResources = fontResources;

            this.FirstChar = font.FirstChar;
            this.LastChar = font.LastChar;
            this.GlyphWidthMap = font.GlyphWidthMap;
            this.DefaultWidth = font.DefaultWidth;
            this.IsCidFont = font.IsCidFont;
            this.Flags = font.Flags;
            this.Encoding = font.Encoding;
            this.ToUnicodeMap = font.ToUnicodeMap;
            this.Subtype = font.Subtype;
            this.Descriptor = font.Descriptor;
            this.CmapName = font.CmapName;
            this.Ordering = font.Ordering;
            this.Weight = font.Weight;
            this.ItalicAngle = font.ItalicAngle;
        }

        /// <summary>
        /// Get a Json String from this object
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            // TypeNameHandling.Objects writes a $type entry for each object, so nested fonts and
            // resources can be read back as their concrete types, and Formatting.None keeps the
            // output on a single line.
            var serializerSettings = new JsonSerializerSettings() {TypeNameHandling = TypeNameHandling.Objects, Formatting = Formatting.None};
            return JsonConvert.SerializeObject(this, serializerSettings);
        }

        /// <summary>
        /// Hash code built from the font's metrics, names, resources and descendant fonts
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Each float is truncated to an int, and the box term is its width plus its height.
            // For example, ObjNum 5, AscenderHeight 800.7 (800) and a box with left -100, bottom
            // -200, right 1000 and top 900 (2200) give 3005. Then LastChar 126, NumberOfGlyphs 95,
            // FirstChar 32, Weight 400 and DefaultWidth 0 bring it to 3404.
            int hash = (int)ObjNum + (int)AscenderHeight + (int)(BBoxRight + BBoxTop - BBoxLeft - BBoxBottom);
            hash += LastChar;
            hash -= NumberOfGlyphs;
            hash -= FirstChar;
            hash += Weight;
            hash -= DefaultWidth;

            // Strings are XORed in through HashOf, so a null name adds 0 and leaves the hash as it
            // is. Because XOR does not depend on order, it makes no difference which field holds
            // which value.
            hash ^= HashOf(Name);
            hash ^= HashOf(Encoding);
            hash ^= HashOf(FontFileName);
            hash ^= HashOf(Ordering);
            hash ^= HashOf(CmapName);
            hash ^= HashOf(PostScriptName);
            hash ^= HashOf(BaseFontName);
            hash ^= HashOf(CloudMapFontName);

            // Either list can be null after deserialization if the JSON holds null, because the
            // wrapper setters assign whatever value is read. Since each element's hash is XORed
            // in, the order of the list does not change the result.
            if (FontResources != null)
            {
                foreach (int resourceHash in FontResources.Select(resource => resource.GetHashCode()))
                    hash ^= resourceHash;
            }

            if (DescendantFonts != null)
            {
                // This recurses, because each descendant's own GetHashCode also takes in its own
                // descendants.
                foreach (int fontHash in DescendantFonts.Select(descendantFont => descendantFont.GetHashCode()))
                    hash ^= fontHash;
            }

            return hash;
        }

        /// <summary>
        /// Maps null to 0 so that missing names still hash without throwing.
        /// </summary>
        private static int HashOf(string value)
        {
            return value == null ? 0 : StringHashing.GetStableHashCode(value);
        }

        #region Serializable properties

        /// <summary>
        /// The document this object belongs to
        /// </summary>
        public PdfDocumentClient Document { get; set; }

        ///<summary>
        /// Actual font data embedded in the document.
        /// </summary>
        [JsonProperty]
        public byte[] FontData { get; protected set; }

        ///<summary>
        /// Font size used in the document. - Default: 12
        /// </summary>
        [JsonProperty]
        public float FontSize { get; set; } = 12f;

        ///<summary>
        /// Indicates if the font data is embedded in the document.
        /// </summary>
        [JsonProperty]
        public bool IsEmbedded { get; protected set; }

        ///<summary>
        /// Font name.
        /// </summary>
        [JsonProperty]
        public string Name { get; protected set; }

        /// <summary>
        /// The object number of this object
        /// </summary>
        [JsonProperty]
        public uint ObjNum { get; set; }

        /// <summary>
        /// The 0-based index of the page on which this object appears
        /// </summary>
        public uint PageIndex { get; set; }

        /// <summary>
        /// The unique identifier for the PDF document in which this object appears
        /// </summary>
        public IronSoftware.DocumentIdentifier DocumentId { get; set; }

        [JsonProperty]
        public bool HasMissingCharactersPreprocessed { get; protected set; }

        /// <summary>
        /// The simplified PDF font type of this font
        /// </summary>
        [JsonProperty]
        public int Type { get; protected set; }

        /// <summary>
        /// These members are filled by the copy constructor, or by Json.NET, which can use the
        /// protected setters because the members are marked JsonProperty.
        /// </summary>
        [JsonProperty]
        public bool MoreComplexGlyphs { get; protected set; }
        [JsonProperty]
        public float AscenderHeight { get; protected set; }
        [JsonProperty]
        public float Leading { get; protected set; }
        [JsonProperty]
        public float MaxHeight { get; protected set; }
        [JsonProperty]
        public int NumberOfGlyphs { get; protected set; }
        /// <summary>
        /// The four box edges feed only the width-plus-height term in GetHashCode.
        /// </summary>
        [JsonProperty]
        public float BBoxLeft { get; protected set; }
        [JsonProperty]
        public float BBoxTop { get; protected set; }
        [JsonProperty]
        public float BBoxRight { get; protected set; }
        [JsonProperty]
        public float BBoxBottom { get; protected set; }
        [JsonProperty]
        public float UnitsPerEm { get; protected set; }
        [JsonProperty]
        public float UpperBoundY { get; protected set; }
        [JsonProperty]
        public float LowerBoundY { get; protected set; }
        [JsonProperty]
        public string CloudMapFontName { get; protected set; }
        [JsonProperty]
        public string SubFontName { get; protected set; }

        /// <summary>
        /// The raw bytes are not a JSON member; they are written and read as text through
        /// LastCachedPatternFontDataBase64.
        /// </summary>
        public byte[] LastCachedPatternFontData { get; protected set; }

        [JsonProperty]
        public string LastCachedPatternFontDataBase64
        {
            get
            {
                // Returning null instead of an empty string keeps "no data" distinct from
                // zero-length data after a round trip.
                if (LastCachedPatternFontData == null)
                    return null;

                return Convert.ToBase64String(LastCachedPatternFontData);
            }
            set
            {
                if (value == null)
                {
                    LastCachedPatternFontData = null;
                    return;
                }

                // Text that is not valid Base64 makes Convert.FromBase64String throw a
                // FormatException, which stops deserialization.
                LastCachedPatternFontData = Convert.FromBase64String(value);
            }
        }

        [JsonProperty]
        public string FamilyName { get; protected set; }
        [JsonProperty]
        public string BaseFontName { get; protected set; }
        [JsonProperty]
        public string StyleName { get; protected set; }
        [JsonProperty]
        public string PostScriptName { get; protected set; }
        [JsonProperty]
        public string FontFileName { get; protected set; }

        /// <summary>
        /// The empty default list makes a font built by the default constructor hash and serialize
        /// as having no descendants, where null would give a null list in the JSON.
        /// </summary>
        public IReadOnlyList<IPdfFont> DescendantFonts { get; protected set; } = new List<IPdfFont>();

        /// <summary>
        /// With Replace, Json.NET assigns a new list through the setter. The getter returns a fresh
        /// copy made by ToList, so filling that copy would be lost.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<SerializedPdfFont> SerializableDescendantFonts
        {
            get
            {
                IReadOnlyList<IPdfFont> list = DescendantFonts;
                if (list == null)
                {
                    return null;
                }
                // Cast throws InvalidCastException if any element is not a SerializedPdfFont.
                // Lists built by the copy constructor or by deserialization hold only that type,
                // and an empty list casts without error.
                return list.Cast<SerializedPdfFont>().ToList();
            }
            // A List<SerializedPdfFont> can be stored as IReadOnlyList<IPdfFont> because
            // IReadOnlyList is covariant in its element type.
            protected set => DescendantFonts = value;
        }

        /// <summary>
        /// Same pattern as DescendantFonts: the interface-typed list is the one used in code, and
        /// the wrapper below is the one Json.NET reads and writes.
        /// </summary>
        public IReadOnlyList<IPdfFontResource> FontResources { get; protected set; } = new List<IPdfFontResource>();

        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<SerializedPdfFontResource> SerializableFontResources
        {
            get
            {
                IReadOnlyList<IPdfFontResource> list = FontResources;
                if (list == null)
                {
                    return null;
                }
                // As with descendant fonts, this cast works only because the copy constructor and
                // deserialization store SerializedPdfFontResource elements.
                return list.Cast<SerializedPdfFontResource>().ToList();
            }
            protected set => FontResources = value;
        }

        /// <summary>
        /// FirstChar is subtracted from the hash and LastChar is added to it, so a font covering
        /// the characters 32 to 126 adds 94 in total.
        /// </summary>
        [JsonProperty]
        public int FirstChar { get; protected set; }
        [JsonProperty]
        public int LastChar { get; protected set; }
        /// <summary>
        /// The width array is serialized but is not part of GetHashCode.
        /// </summary>
        [JsonProperty]
        public int[] GlyphWidthMap { get; protected set; }

        /// <summary>
        /// DefaultWidth is subtracted in GetHashCode, while Weight below is added.
        /// </summary>
        [JsonProperty]
        public int DefaultWidth { get; protected set; }
        [JsonProperty]
        public bool IsCidFont { get; protected set; }
        [JsonProperty]
        public uint Flags { get; protected set; }
        [JsonProperty]
        public string Encoding { get; protected set; }
        [JsonProperty]
        public string ToUnicodeMap { get; protected set; }
        [JsonProperty]
        public string Subtype { get; protected set; }
        [JsonProperty]
        public string Descriptor { get; protected set; }
        [JsonProperty]
        public string CmapName { get; protected set; }
        [JsonProperty]
        public string Ordering { get; protected set; }
        [JsonProperty]
        public int Weight { get; protected set; }
        [JsonProperty]
        public int ItalicAngle { get; protected set; }

        #endregion Serializable properties
    }

    #endregion Pdf Objects
}
