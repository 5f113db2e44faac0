/*
 * Holds a font's metrics and naming data behind public getters whose setters are protected or
 * private, so only this class or its subclasses assign them. Instances come only from subclasses,
 * because the constructor is protected. Static helpers build lookup keys: names are lower-cased
 * with invariant rules, and a style value becomes bold and italic flags that append fixed suffixes
 * to the key. The IsBold and IsItalic defaults are virtual so subclasses can give their own
 * answers.
 */
namespace DrabeRelCode.Extensions
{
    internal class FontDescriptor
    {
        private int ascender;
        private int descender;
        private int lineGap;
        private string familyName;
        private int weight;
        private string fullName;
        private bool isFixedPitch;
        private float italicAngle;
        /// <summary>
        /// Readonly and assigned only by the constructor, so it cannot change after construction.
        /// </summary>
        private readonly string key;
        private int capHeight;
        private int xHeight;
        private int stemV;
        private int stemH;
        private int averageWidth;
        private int maxWidth;
        private int unitsPerEm;
        private int leading;
        private string postScriptName;
        private string version;
        private int boundingBoxLeft;
        private int boundingBoxBottom;
        private int boundingBoxRight;
        private int boundingBoxTop;
        private int flags;

        /// <summary>
        /// The key is stored as given; unlike BuildKey, nothing lower-cases it here.
        /// </summary>
        protected FontDescriptor(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Reads the key straight from the font's ltvrwy member with no normalization.
        /// </summary>
        internal static string GetKey(shygyt font) => font.ltvrwy.ebvnkf;

        /// <summary>
        /// ToLowerInvariant gives the same result under every culture and matches the lower-casing
        /// in BuildKey, so names that differ only in case map to the same text. A null name throws
        /// NullReferenceException.
        /// </summary>
        internal static string NormalizeName(string name) => name.ToLowerInvariant();

        /// <summary>
        /// Bold holds only when every bit of the dpdmfl(2) mask is set in the style, and italic
        /// only when every bit of the dpdmfl(9) mask is set. A style with only some bits of a mask
        /// counts as not having that flag.
        /// </summary>
        internal static string GetStyledKey(string name, shygxj style) => BuildKey(name, ((int)style & shyhmb.dpdmfl(2)) == shyhmb.dpdmfl(2), ((int)style & shyhmb.dpdmfl(9)) == shyhmb.dpdmfl(9));

        /// <summary>
        /// The result is the lower-cased name plus a fixed suffix, then the bold suffix and then
        /// the italic suffix, each only when its flag holds; an absent flag adds an empty string.
        /// </summary>
        internal static string BuildKey(string name, bool bold, bool italic) => name.ToLowerInvariant() + shyhme.dpdmfv(@"ᩐ畛震畗畊畗畆畇畅畈畄畈畏畆畎畏畏畆留畊畗", 59958) + (bold ? shyhme.dpdmfv(@"ᩐ敖季敓剶", 62764) : string.Empty) + (italic ? shyhme.dpdmfv(@"ᩐ敖奇庇剶", 60407) : string.Empty);

        /// <summary>
        /// Metric setters are protected so subclasses fill them in; no range or sign is checked.
        /// </summary>
        public int Ascender
        {
            get
            {
                return ascender;
            }

            protected set
            {
                ascender = value;
            }
        }

        public int Descender
        {
            get
            {
                return descender;
            }

            protected set
            {
                descender = value;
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

        /// <summary>
        /// The setter is private, so subclasses can read FamilyName but cannot assign it.
        /// </summary>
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

        public string FullName
        {
            get
            {
                return fullName;
            }

            protected set
            {
                fullName = value;
            }
        }

        /// <summary>
        /// The base value compares dpdmfl(3) with zero and reads no field, so it is the same for
        /// every instance unless a subclass overrides it.
        /// </summary>
        public virtual bool IsBold => shyhmb.dpdmfl(3) != 0;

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

        /// <summary>
        /// Uses the same base computation as IsBold, so both report the same value unless
        /// overridden.
        /// </summary>
        public virtual bool IsItalic => shyhmb.dpdmfl(3) != 0;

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

        public string Key => key;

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

        public int StemH
        {
            get
            {
                return stemH;
            }

            protected set
            {
                stemH = value;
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

        public int MaxWidth
        {
            get
            {
                return maxWidth;
            }

            protected set
            {
                maxWidth = value;
            }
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

        public int Leading
        {
            get
            {
                return leading;
            }

            protected set
            {
                leading = value;
            }
        }

        public string PostScriptName
        {
            get
            {
                return postScriptName;
            }

            private set
            {
                postScriptName = value;
            }
        }

        public string Version
        {
            get
            {
                return version;
            }

            private set
            {
                version = value;
            }
        }

        /// <summary>
        /// The four edges are separate ints, and nothing here checks that left is below right or
        /// bottom below top.
        /// </summary>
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

        /// <summary>
        /// Stored as given, with no bit checked or derived in this class.
        /// </summary>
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
    }
}
