using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    class PdfFont : IPdfFont, IDocumentContextHolder, IPdfDocumentObject, IDocumentObject, IDocumentFontObject, IFont,
        IJsonSerializable
    {
        private DocumentContext context;
        private byte[] fontData;
        private bool isEmbedded;
        private string name;
        private uint objNum;
        private uint pageIndex;
        private IDocumentId documentId;
        private bool isResolved;
        private int type;
        private bool isSymbolic;
        private float italicAngle;
        private float ascent;
        private float descent;
        private int flags;
        private float boundsLeft;
        private float boundsTop;
        private float boundsRight;
        private float boundsBottom;
        private float capHeight;
        private float stemV;
        private float xHeight;
        private string subtype;
        private string encoding;
        private byte[] fontProgram;
        private string fontFileType;
        private string fontFamily;
        private string fontStretch;
        private string fontWeight;
        private string charSet;
        private int firstChar;
        private int lastChar;
        private int[] widths;
        private int defaultWidth;
        private bool isCreated;
        private uint resourceNumber;
        private string baseFont;
        private string cidRegistry;
        private string cidOrdering;
        private string toUnicode;
        private string style;
        private string panose;
        private int missingWidth;
        private int supplement;

        public DocumentContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }

        [JsonProperty]
        public byte[] FontData
        {
            get
            {
                return fontData;
            }

            set
            {
                fontData = value;
            }
        }

        [JsonProperty]
        public float FontSize { get; set; } = NumericConstants.GetFloat(18);

        [JsonProperty]
        public bool IsEmbedded
        {
            get
            {
                return isEmbedded;
            }

            protected set
            {
                isEmbedded = value;
            }
        }

        [JsonProperty]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        [JsonProperty]
        public uint ObjNum
        {
            get
            {
                return objNum;
            }

            set
            {
                objNum = value;
            }
        }

        public uint PageIndex
        {
            get
            {
                return pageIndex;
            }

            set
            {
                pageIndex = value;
            }
        }

        public IDocumentId DocumentId
        {
            get
            {
                return documentId;
            }

            set
            {
                documentId = value;
            }
        }

        [JsonProperty]
        public bool IsResolved
        {
            get
            {
                return isResolved;
            }

            protected set
            {
                isResolved = value;
            }
        }

        [JsonProperty]
        public int Type
        {
            get
            {
                return type;
            }

            protected set
            {
                type = value;
            }
        }

        [JsonProperty]
        public bool IsSymbolic
        {
            get
            {
                return isSymbolic;
            }

            protected set
            {
                isSymbolic = value;
            }
        }

        [JsonProperty]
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

        [JsonProperty]
        public float Ascent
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

        [JsonProperty]
        public float Descent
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

        [JsonProperty]
        public int Flags
        {
            get
            {
                return flags;
            }

            protected set
            {
                flags = value;
            }
        }

        [JsonProperty]
        public float BoundsLeft
        {
            get
            {
                return boundsLeft;
            }

            protected set
            {
                boundsLeft = value;
            }
        }

        [JsonProperty]
        public float BoundsTop
        {
            get
            {
                return boundsTop;
            }

            protected set
            {
                boundsTop = value;
            }
        }

        [JsonProperty]
        public float BoundsRight
        {
            get
            {
                return boundsRight;
            }

            protected set
            {
                boundsRight = value;
            }
        }

        [JsonProperty]
        public float BoundsBottom
        {
            get
            {
                return boundsBottom;
            }

            protected set
            {
                boundsBottom = value;
            }
        }

        [JsonProperty]
        public float CapHeight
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

        [JsonProperty]
        public float StemV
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

        [JsonProperty]
        public float XHeight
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

        [JsonProperty]
        public string Subtype
        {
            get
            {
                return subtype;
            }

            protected set
            {
                subtype = value;
            }
        }

        [JsonProperty]
        public string Encoding
        {
            get
            {
                return encoding;
            }

            protected set
            {
                encoding = value;
            }
        }

        public byte[] FontProgram
        {
            get
            {
                return fontProgram;
            }

            protected set
            {
                fontProgram = value;
            }
        }

        [JsonProperty]
        public string FontProgramBase64
        {
            get
            {
                if (FontProgram == null)
                    return null;

                var ret = Convert.ToBase64String(FontProgram);
                return ret;
            }

            set
            {
                if (value == null)
                    FontProgram = null;
                else
                    FontProgram = Convert.FromBase64String(value);
            }
        }

        [JsonProperty]
        public string FontFileType
        {
            get
            {
                return fontFileType;
            }

            protected set
            {
                fontFileType = value;
            }
        }

        [JsonProperty]
        public string FontFamily
        {
            get
            {
                return fontFamily;
            }

            protected set
            {
                fontFamily = value;
            }
        }

        [JsonProperty]
        public string FontStretch
        {
            get
            {
                return fontStretch;
            }

            protected set
            {
                fontStretch = value;
            }
        }

        [JsonProperty]
        public string FontWeight
        {
            get
            {
                return fontWeight;
            }

            protected set
            {
                fontWeight = value;
            }
        }

        [JsonProperty]
        public string CharSet
        {
            get
            {
                return charSet;
            }

            protected set
            {
                charSet = value;
            }
        }

        public IReadOnlyList<IPdfFont> DescendantFonts { get; protected set; } = new List<IPdfFont>();

        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<PdfFont> DescendantFontList
        {
            get
            {
                var ret = DescendantFonts?.Cast<PdfFont>()?.ToList();
                return ret;
            }

            protected set
            {
                DescendantFonts = value;
            }
        }

        public IReadOnlyList<IPdfFontResource> Resources { get; protected set; } = new List<IPdfFontResource>();

        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<PdfFontResource> ResourceList
        {
            get
            {
                var ret = Resources?.Cast<PdfFontResource>()?.ToList();
                return ret;
            }

            protected set
            {
                Resources = value;
            }
        }

        [JsonProperty]
        public int FirstChar
        {
            get
            {
                return firstChar;
            }

            protected set
            {
                firstChar = value;
            }
        }

        [JsonProperty]
        public int LastChar
        {
            get
            {
                return lastChar;
            }

            protected set
            {
                lastChar = value;
            }
        }

        [JsonProperty]
        public int[] Widths
        {
            get
            {
                return widths;
            }

            protected set
            {
                widths = value;
            }
        }

        [JsonProperty]
        public int DefaultWidth
        {
            get
            {
                return defaultWidth;
            }

            protected set
            {
                defaultWidth = value;
            }
        }

        [JsonProperty]
        public bool IsCreated
        {
            get
            {
                return isCreated;
            }

            protected set
            {
                isCreated = value;
            }
        }

        [JsonProperty]
        public uint ResourceNumber
        {
            get
            {
                return resourceNumber;
            }

            protected set
            {
                resourceNumber = value;
            }
        }

        [JsonProperty]
        public string BaseFont
        {
            get
            {
                return baseFont;
            }

            protected set
            {
                baseFont = value;
            }
        }

        [JsonProperty]
        public string CidRegistry
        {
            get
            {
                return cidRegistry;
            }

            protected set
            {
                cidRegistry = value;
            }
        }

        [JsonProperty]
        public string CidOrdering
        {
            get
            {
                return cidOrdering;
            }

            protected set
            {
                cidOrdering = value;
            }
        }

        [JsonProperty]
        public string ToUnicode
        {
            get
            {
                return toUnicode;
            }

            protected set
            {
                toUnicode = value;
            }
        }

        [JsonProperty]
        public string Style
        {
            get
            {
                return style;
            }

            protected set
            {
                style = value;
            }
        }

        [JsonProperty]
        public string Panose
        {
            get
            {
                return panose;
            }

            protected set
            {
                panose = value;
            }
        }

        [JsonProperty]
        public int MissingWidth
        {
            get
            {
                return missingWidth;
            }

            protected set
            {
                missingWidth = value;
            }
        }

        [JsonProperty]
        public int Supplement
        {
            get
            {
                return supplement;
            }

            protected set
            {
                supplement = value;
            }
        }

        [JsonConstructor]
        internal PdfFont()
        {

        }

        internal PdfFont(IPdfFont font)
        {
            ObjNum = font.ObjNum;
            Context = font.Context;
            DocumentId = font.DocumentId;
            FontData = font.FontData;
            FontSize = font.FontSize;
            IsEmbedded = font.IsEmbedded;
            Name = font.Name;
            PageIndex = font.PageIndex;

            IsResolved = font.IsResolved;
            Type = font.Type;
            IsSymbolic = font.IsSymbolic;
            ItalicAngle = font.ItalicAngle;
            Ascent = font.Ascent;
            Descent = font.Descent;
            Flags = font.Flags;
            BoundsLeft = font.BoundsLeft;
            BoundsTop = font.BoundsTop;
            BoundsRight = font.BoundsRight;
            BoundsBottom = font.BoundsBottom;
            CapHeight = font.CapHeight;
            StemV = font.StemV;
            XHeight = font.XHeight;
            Subtype = font.Subtype;
            Encoding = font.Encoding;
            FontProgram = font.FontProgram;
            FontFileType = font.FontFileType;
            FontFamily = font.FontFamily;
            FontStretch = font.FontStretch;
            FontWeight = font.FontWeight;
            CharSet = font.CharSet;
            List<PdfFont> descendants = new List<PdfFont>();
            foreach (IPdfFont item in font.DescendantFonts)
                descendants.Add(new PdfFont(item));
            DescendantFonts = descendants;
            List<PdfFontResource> resources = new List<PdfFontResource>();
            foreach (IPdfFontResource item in font.Resources)
                resources.Add(new PdfFontResource(item));
            Resources = resources;
            FirstChar = font.FirstChar;
            LastChar = font.LastChar;
            Widths = font.Widths;
            DefaultWidth = font.DefaultWidth;
            IsCreated = font.IsCreated;
            ResourceNumber = font.ResourceNumber;
            BaseFont = font.BaseFont;
            CidRegistry = font.CidRegistry;
            CidOrdering = font.CidOrdering;
            ToUnicode = font.ToUnicode;
            Style = font.Style;
            Panose = font.Panose;
            MissingWidth = font.MissingWidth;
            Supplement = font.Supplement;
        }
        internal PdfFont(IDocumentFontObject font)
        {
            IsCreated = NumericConstants.GetInt(1) != 0;
            ObjNum = font.ObjNum;
            DocumentId = font.DocumentId;
            FontData = font.FontData;

            this.FontProgram = font.FontData;
            Type = NumericConstants.GetInt(0);

            IsResolved = NumericConstants.GetInt(1) != 0;

            FontSize = font.FontSize;
            IsEmbedded = font.IsEmbedded;
            Name = font.Name;
            BaseFont = font.Name;
            PageIndex = font.PageIndex;
        }

        public string ToJson()
        {
            var settings = new JsonSerializerSettings()
            {
                TypeNameHandling = (TypeNameHandling)NumericConstants.GetInt(3),
                Formatting = (Formatting)NumericConstants.GetInt(0)
            };
            var ret = JsonConvert.SerializeObject(this, settings);
            return ret;
        }

        public override int GetHashCode()
        {
            int ret = (int)this.ObjNum
                + (int)this.ItalicAngle
                + (int)(this.BoundsRight + this.BoundsTop - this.BoundsLeft - this.BoundsBottom)
                + this.LastChar
                - this.Flags
                - this.FirstChar
                + this.MissingWidth
                - this.DefaultWidth
                ;
            ret ^= this.Name == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.Name);
            ret ^= this.BaseFont == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.BaseFont);
            ret ^= this.CharSet == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.CharSet);
            ret ^= this.Panose == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.Panose);
            ret ^= this.Style == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.Style);
            ret ^= this.FontWeight == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.FontWeight);
            ret ^= this.FontFamily == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.FontFamily);
            ret ^= this.Subtype == null ? NumericConstants.GetInt(0) : StringHash.Compute(this.Subtype);

            if (this.Resources != null)
                foreach (var item in this.Resources.Select(x => x.GetHashCode()))
                    ret ^= item;
            if (this.DescendantFonts != null)
                foreach (var item in this.DescendantFonts?.Select(x => x.GetHashCode()))
                    ret ^= item;

            return ret;
        }
    }
}
