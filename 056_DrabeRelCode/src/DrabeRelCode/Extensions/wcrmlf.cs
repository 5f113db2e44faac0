/*
 * Builds, caches and describes font instances, each identified by a lowercase lookup key that
 * starts with "tk:". One factory takes a name and a wcrmhk style and the other takes a
 * System.Drawing.Font; each computes the key, returns the instance already held by wcrmhu for that
 * key, or else builds the wcrmla data and wcrmlc file, constructs a new instance and adds it to
 * wcrmhu. The private constructor derives a wcrmhy definition from the file and copies names, size
 * and style flags out of it, which the read-only properties then expose.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
// ReSharper disable once CheckNamespace
namespace DrabeRelCode.Extensions
{


    [DebuggerDisplay("{DebuggerDisplay}")]
    internal sealed class wcrmlf
    {
        private const string KeyPrefix = "tk:";

        /// <summary>
        /// Gets the friendly identifier of the font (type and size).
        /// </summary>
        private string friendlyName;

        private string internalName;

        private string fontName;

        private readonly wcrmhy definition;

        private readonly wcrmla fontData;

        private readonly wcrmlc fontFile;

        private bool isBold;

        private bool isItalic;

        private readonly string key;

        private string fontSize;

        /// <summary>
        /// Style bits requested but not provided by the font file itself; assigned only in the
        /// constructor.
        /// </summary>
        private wcrmkc simulatedStyle;

        /// <summary>
        /// Null when rtmekt built the instance from a source that is not a wcrmhp.
        /// </summary>
        private readonly Font font;

        private string GetStyleSuffix()
        {
            if (ycrsba)
            {
                if (!ycrsbb)
                {
                    return "";
                }
                return "";
            }
            if (ycrsbb)
            {
                return "";
            }
            return string.Empty;
        }

        /// <summary>
        /// Initializes the internal properties associated with this font instance.
        /// </summary>
        private void InitializeProperties()
        {
            fontName = definition.dlkbze.uqfiwh;
            // On the first call from the constructor internalName is still null, so it falls back
            // to the font name; a value carrying the "tk:" key prefix is replaced in the same way
            // rather than kept as a name.
            if (string.IsNullOrEmpty(internalName) || internalName.StartsWith("tk:"))
            {
                internalName = fontName;
            }
            fontSize = definition.dlkbze.uqfiwi;
            friendlyName = definition.dlkbze.uqfiwj;
            // With no friendly name in the definition, one is built from the font name and, if
            // present, the size: name "Arial" with size "12" gives "Arial/12pt", while an empty
            // size leaves just "Arial".
            if (string.IsNullOrEmpty(friendlyName))
            {
                friendlyName = fontName;
                if (!string.IsNullOrEmpty(fontSize))
                {
                    friendlyName = friendlyName + "/" + fontSize + "pt";
                }
            }
            isBold = definition.dlkbzj.bgqkru;
            isItalic = definition.dlkbzj.bgqkrv;
        }

        /// <summary>
        /// Gets the lookup key of a font.
        /// </summary>
        /// <param name="name">The name of the font.</param>
        /// <param name="style">The style of the font.</param>
        internal static string rtmekq(string name, wcrmhk style)
        {
            string suffix = string.Empty;
            // A suffix is added only when cursgv is set; cpubfc leaves it empty and any value
            // outside the four listed cases throws.
            if (style.cursgv)
            {
                switch (style.cursgw)
                {
                    case wcrmkc.cpubfc:
                        break;
                    case wcrmkc.cpubfd:
                        suffix = "bold";
                        break;
                    case wcrmkc.cpubfe:
                        suffix = "italic";
                        break;
                    case wcrmkc.cpubff:
                        suffix = "bolditalic";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("fontStyle");
                }
            }
            // Bold and italic parts are always present, so name "Arial" with fnpfqs true, fnpfqq
            // false and cursgv false gives "tk:arial-bold-regular-"; lowercasing makes names that
            // differ only in case share one cache entry.
            return string.Concat("tk:", name.ToLowerInvariant(), style.fnpfqs ? "-bold" : "-regular", style.fnpfqq ? "-italic" : "-regular", "-", suffix);
        }

        /// <summary>
        /// Gets the lookup key of a font.
        /// </summary>
        /// <param name="name">The name of the font.</param>
        internal static string rtmekr(string name, bool first, bool second)
        {
            // Turns the two flags into a wcrmhk through wcrmkg.ftnlso, so both overloads produce
            // keys in the same format.
            return rtmekq(name, new wcrmhk(wcrmkg.ftnlso(first, second)));
        }

        /// <summary>
        /// Cuts four characters starting at the first "(" and then six starting at the first "/",
        /// each only when found after position 0, then trims the rest and appends the style suffix.
        /// </summary>
        internal string rtmeks()
        {
            string name = ycrsaw;
            int index = name.IndexOf("(", StringComparison.OrdinalIgnoreCase);
            if (index > 0)
            {
                name = name.Substring(0, index) + name.Substring(index + 4, name.Length - index - 4);
            }
            index = name.IndexOf("/", StringComparison.OrdinalIgnoreCase);
            if (index > 0)
            {
                name = name.Substring(0, index) + name.Substring(index + 6, name.Length - index - 6);
            }
            name = name.Trim();
            name += GetStyleSuffix();
            return name;
        }

        /// <summary>
        /// The placeholders put the font name, then the internal name directly after it, then "/",
        /// the size and "pt".
        /// </summary>
        internal string ycrsat => string.Format(CultureInfo.InvariantCulture, "{0}{2}/{1}pt", this.ycrsax, this.ycrsbd, this.ycrsau);

        internal string ycrsau => this.internalName;

        internal wcrmhy ycrsav => this.definition;

        /// <summary>
        /// Gets the barcode font instance with the specified type and style.
        /// </summary>
        /// <param name="name">The font name.</param>
        /// <param name="style">The font style.</param>
        public static wcrmlf rtmekt(string name, wcrmhk style)
        {
            // The key is computed before the try, so an exception from rtmekq occurs before akjrgx
            // and no akjrgz runs for it.
            string key = rtmekq(name, style);
            try
            {
                wcrmnv.akjrgx();
                wcrmlf instance;
                // Lookup, source resolution and insertion all happen between akjrgx and akjrgz;
                // the finally block runs akjrgz on return and on exceptions alike.
                if (wcrmhu.cgsqan(key, out instance))
                {
                    return instance;
                }
                wcrmhj source = wcrmhi.fufgcv(name, style, key);
                // A null source means nothing matched the name, style and key, so the call ends
                // with an exception.
                if (source == null)
                {
                    throw new InvalidOperationException("No barcode font found. Make sure the requested font is registered before creating an instance.");
                }
                Font font = null;
                wcrmla fontData;
                wcrmhp registeredFont = source as wcrmhp;
                // Only a wcrmhp source supplies a Font; otherwise the data come from the name
                // alone and the instance keeps a null font.
                if (registeredFont != null)
                {
                    font = registeredFont.vwnfak;
                    fontData = wcrmla.oxhrgc(font);
                }
                else
                {
                    fontData = wcrmla.oxhrfv(name);
                }
                wcrmlc fontFile = wcrmhi.fufgct(source.whuxoj);
                instance = new wcrmlf(key, fontData, fontFile, source.whuxom, font);
                // Storing the instance makes later calls with the same key return it instead of
                // building another.
                wcrmhu.cgsqam(instance);
                return instance;
            }
            finally
            {
                wcrmnv.akjrgz();
            }
        }

        /// <summary>
        /// Gets the friendly identifier of the font (type and size).
        /// </summary>
        public string ycrsaw => this.friendlyName;

        public string ycrsax => this.fontName;

        public wcrmla ycrsay => this.fontData;

        public wcrmlc ycrsaz => this.fontFile;

        public bool ycrsba => this.isBold;

        public bool ycrsbb => this.isItalic;

        public string ycrsbc => this.key;

        public string ycrsbd => this.fontSize;

        public wcrmkc ycrsbe => this.simulatedStyle;

        private wcrmlf(string key, wcrmla fontData, wcrmlc fontFile, wcrmkc simulatedStyle, Font font)
        {
            this.key = key;
            this.fontData = fontData;
            this.fontFile = fontFile;
            this.simulatedStyle = simulatedStyle;
            this.font = font;
            // The definition must be assigned before InitializeProperties, which reads every name,
            // size and style value from it.
            this.definition = wcrmhy.lifrlb(fontFile);
            InitializeProperties();
        }

        /// <summary>
        /// Gets the barcode font instance for the specified font.
        /// </summary>
        /// <param name="font">The font to get the barcode font instance for.</param>
        public static wcrmlf rtmeku(Font font)
        {
            // Unlike rtmekt, this path makes no wcrmnv calls around the cache lookup and
            // insertion.
            string key = rtmekv(font);
            wcrmlf instance;
            if (wcrmhu.cgsqan(key, out instance))
            {
                return instance;
            }
            wcrmla fontData = wcrmla.oxhrgc(font);
            wcrmlc fontFile = wcrmlc.ainmnp(key, font);
            // Starts with no bits and adds one for each style the Font requests that the file's
            // definition lacks; a bold italic Font over a file whose bgqkru is true and bgqkrv
            // false ends with only cpubfe.
            wcrmkc simulatedStyle = default(wcrmkc);
            if (font.Bold)
            {
                if (!fontFile.wefdxx.dlkbzj.bgqkru)
                {
                    simulatedStyle |= wcrmkc.cpubfd;
                }
            }
            if (font.Italic)
            {
                if (!fontFile.wefdxx.dlkbzj.bgqkrv)
                {
                    simulatedStyle |= wcrmkc.cpubfe;
                }
            }
            instance = new wcrmlf(key, fontData, fontFile, simulatedStyle, font);
            wcrmhu.cgsqam(instance);
            return instance;
        }

        internal static string rtmekv(Font font)
        {
            string name = font.Name;
            string originalFontName = font.OriginalFontName;
            string systemFontName = font.SystemFontName;
            string text = name;
            FontStyle style = font.Style;
            // The key joins the prefix, the lowercased Font.Name and two labels chosen from the
            // Font.Style flags with hyphens.
            return string.Format("{0}-{1}-{2}-{3}", "tk:", text.ToLowerInvariant(), (((style & FontStyle.Italic) == FontStyle.Italic) ? "bold" : "regular"), (((style & FontStyle.Bold) == FontStyle.Bold) ? "italic" : "regular"));
        }

        internal Font ycrsbf => this.font;
    }
}
