/*
 * Builds and caches font descriptions keyed by a normalized string. GetOrCreate resolves one from
 * a name plus hints, and FromFont wraps a System.Drawing.Font. Each path first builds a key and
 * returns any entry shygvo already holds for it; otherwise it constructs a shygyz and registers it
 * under that key. The constructor reads the names and bold/italic state from the font info derived
 * from the attributes, and GetDisplayName turns the full name into a label. An abstract base at
 * the end adds two boolean flags to shygyn.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
    [DebuggerDisplay("{DebuggerDisplay}")]
    internal sealed class shygyz
    {
        private string _fullName;
        private string _resolvedFamilyName;
        private string _familyName;
        private readonly shygvs _fontInfo;
        private readonly shygyu _family;
        private readonly shygyw _attributes;
        private bool _isBold;
        private bool _isItalic;
        private readonly string _key;
        private string _subfamilyName;
        /// <summary>
        /// Not readonly in the type, but only the constructor assigns it; FromFont computes it
        /// before construction.
        /// </summary>
        private shygxw _styleFlags;
        /// <summary>
        /// Set only when the description wraps a System.Drawing.Font; GetOrCreate passes null
        /// unless the resolved data is a shygvj.
        /// </summary>
        private readonly Font _systemFont;

        #region Constructors

        private shygyz(string key, shygyu family, shygyw attributes, shygxw styleFlags, Font systemFont)
        {
            _key = key;
            _family = family;
            _attributes = attributes;
            _styleFlags = styleFlags;
            _systemFont = systemFont;
            // _fontInfo must be assigned before InitializeNames runs, because that method reads
            // every name and style value from it.
            _fontInfo = shygvs.nqhicl(attributes);
            InitializeNames();
        }

        #endregion Constructors

        #region Properties

        internal string DebuggerDisplay
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, shyhme.dpdmfv("", 59951),
                    FamilyName, SubfamilyName, ResolvedFamilyName);
            }
        }

        internal string ResolvedFamilyName => _resolvedFamilyName;

        internal shygvs FontInfo => _fontInfo;

        public string FullName => _fullName;

        public string FamilyName => _familyName;

        public shygyu Family => _family;

        public shygyw Attributes => _attributes;

        public bool IsBold => _isBold;

        public bool IsItalic => _isItalic;

        public string Key => _key;

        public string SubfamilyName => _subfamilyName;

        public shygxw StyleFlags => _styleFlags;

        internal Font SystemFont => _systemFont;

        #endregion Properties

        #region Methods

        private string GetStyleSuffix()
        {
            // Gives three distinct non-empty suffixes for bold+italic, bold only and italic only,
            // and an empty string when the face is neither.
            if (IsBold)
                return IsItalic ? shyhme.dpdmfv("", 61421) : shyhme.dpdmfv("", 57411);
            return IsItalic ? shyhme.dpdmfv("", 58070) : string.Empty;
        }

        private void InitializeNames()
        {
            _familyName = _fontInfo.ivokjf.joeril;
            // The resolved family name falls back to the family name when it is empty or starts
            // with the given prefix.
            if (string.IsNullOrEmpty(_resolvedFamilyName) || _resolvedFamilyName.StartsWith(shyhme.dpdmfv("", 58714)))
                _resolvedFamilyName = _familyName;

            _subfamilyName = _fontInfo.ivokjf.joerim;
            _fullName = _fontInfo.ivokjf.joerin;
            // When the font info has no full name, the family name is used instead, optionally
            // extended with the subfamily between two literal pieces.
            if (string.IsNullOrEmpty(_fullName))
            {
                _fullName = _familyName;
                if (string.IsNullOrEmpty(_subfamilyName))
                    _fullName = _fullName + shyhme.dpdmfv("", 58157) + _subfamilyName + shyhme.dpdmfv("", 60084);
            }

            // Bold and italic come from the font info here, not from the requested style, so they
            // describe the face itself.
            _isBold = _fontInfo.ivokjk.aqsefk;
            _isItalic = _fontInfo.ivokjk.aqsefl;
        }

        internal static string BuildKey(string name, shygve hints)
        {
            string suffix = string.Empty;
            // A style suffix is added only when hints.cmldpl is set; vceyig adds nothing.
            if (hints.cmldpl)
            {
                switch (hints.cmldpm)
                {
                    case shygxw.vceyig:
                        break;
                    case shygxw.vceyih:
                        suffix = shyhme.dpdmfv("", 60524);
                        break;
                    case shygxw.vceyii:
                        suffix = shyhme.dpdmfv("", 60281);
                        break;
                    case shygxw.vceyij:
                        suffix = shyhme.dpdmfv("", 57612);
                        break;
                    // Any cmldpm value other than the four listed cases, including an unnamed
                    // combination of flags, throws instead of producing a key.
                    default:
                        throw new ArgumentOutOfRangeException(shyhme.dpdmfv("", 60783));
                }
            }

            // The name is lowercased invariantly, so names differing only in case share a key and
            // a cache entry.
            return string.Concat(
                shyhme.dpdmfv("", 62295),
                name.ToLowerInvariant(),
                hints.otivwo ? shyhme.dpdmfv("", 60421) : shyhme.dpdmfv("", 57777),
                hints.otivwm ? shyhme.dpdmfv("", 58274) : shyhme.dpdmfv("", 63393),
                shyhme.dpdmfv("", 61076),
                suffix);
        }

        internal static string BuildKey(string name, bool first, bool second)
        {
            // Convenience overload that wraps the two booleans through shygya.tmevym into hints
            // and reuses the main key builder.
            return BuildKey(name, new shygve(shygya.tmevym(first, second)));
        }

        internal string GetDisplayName()
        {
            string name = FullName;

            int index = name.IndexOf(shyhme.dpdmfv("", 58358), StringComparison.OrdinalIgnoreCase);
            // A match at index 0 is kept because the test is index > 0. With a match at 10 in a
            // 20-character name, characters 0–9 and 14–19 remain, removing four characters.
            if (index > 0)
                name = name.Substring(0, index) + name.Substring(index + 4, name.Length - index - 4);

            index = name.IndexOf(shyhme.dpdmfv("", 59198), StringComparison.OrdinalIgnoreCase);
            // The same removal with six characters, run on the already shortened name.
            if (index > 0)
                name = name.Substring(0, index) + name.Substring(index + 6, name.Length - index - 6);

            name = name.Trim();
            // Trimming happens before the style suffix is appended, so the suffix is never trimmed
            // away.
            name += GetStyleSuffix();
            return name;
        }

        public static shygyz GetOrCreate(string name, shygve hints)
        {
            var id = BuildKey(name, hints);

            try
            {
                // Paired with the call in finally, which runs on every exit: a cache hit, a thrown
                // exception or a normal return.
                shyhbp.pwhyhh();

                if (shygvo.kajfro(id, out var font)) return font;

                var dataValue = shygvc.upbngl(name, hints, id);

                // shygvc.upbngl returning null is treated as an unrecognized font and aborts
                // creation.
                if (dataValue == null)
                    throw new InvalidOperationException("can not find out what type of font we have");

                Font theLocalFont = null;
                shygyu fontName;
                var local = dataValue as shygvj;
                if (local != null)
                {
                    theLocalFont = local.wequxc;
                    fontName = shygyu.qlqior(theLocalFont);
                }
                else
                    fontName = shygyu.qlqiok(name);

                var sty = shygvc.upbngj(dataValue.glxsrh);
                font = new shygyz(id, fontName, sty, dataValue.glxsrk, theLocalFont);
                // The new instance is registered under the same id that was looked up, so later
                // calls with equal name and hints return it.
                shygvo.kajfrn(font);

                return font;
            }
            finally
            {
                shyhbp.pwhyhj();
            }
        }

        /// <summary>
        /// Unlike GetOrCreate, this path makes no shyhbp calls around the lookup and registration.
        /// </summary>
        public static shygyz FromFont(Font systemFont)
        {
            string key = BuildKey(systemFont);

            if (shygvo.kajfro(key, out var font)) return font;

            shygyu family = shygyu.qlqior(systemFont);
            shygyw attributes = shygyw.bobhma(key, systemFont);
            shygxw styleFlags = shygxw.vceyig;

            // A bold flag is recorded only when the Font asks for bold but the face data does not
            // report bold; italic is handled the same way below.
            if (systemFont.Bold && !attributes.kgrimp.ivokjk.aqsefk)
                styleFlags |= shygxw.vceyih;

            if (systemFont.Italic && !attributes.kgrimp.ivokjk.aqsefl)
                styleFlags |= shygxw.vceyii;

            font = new shygyz(key, family, attributes, styleFlags, systemFont);
            shygvo.kajfrn(font);
            return font;
        }

        internal static string BuildKey(Font systemFont)
        {
            string name = systemFont.Name;
            FontStyle style = systemFont.Style;

            // Only the name and the Italic and Bold bits of Style go into this key; size and other
            // style bits do not.
            return string.Concat(
                shyhme.dpdmfv("", 60005),
                name.ToLowerInvariant(),
                (style & FontStyle.Italic) == FontStyle.Italic ? shyhme.dpdmfv("", 59710) : shyhme.dpdmfv("", 58242),
                (style & FontStyle.Bold) == FontStyle.Bold ? shyhme.dpdmfv("", 58857) : shyhme.dpdmfv("", 62604),
                shyhme.dpdmfv("", 63134));
        }

        #endregion Methods
    }

    /// <summary>
    /// Abstract base over shygyn whose two flags both start false until a caller sets them.
    /// </summary>
    internal abstract class shygza : shygyn
    {
        public bool FirstFlag { get; set; } = false;
        public bool SecondFlag { get; set; } = false;

        protected shygza()
        {
        }
    }
}
