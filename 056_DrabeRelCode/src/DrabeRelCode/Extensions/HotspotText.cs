/*
 * Holds a text with an optional caption, value and hotspot plus two flags, and renders them into
 * one cached string. Every setter clears that cache, so the next read of Formatted rebuilds it
 * from the current fields. Parse splits its input on an entry separator. The first entry becomes
 * the text, and each later entry must be a key/value pair whose key, matched case-insensitively,
 * picks the property to set.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class HotspotText
    {
        /// <summary>
        /// Both separators come from wcrmye.sqfrgc and are fixed once for the type, because they
        /// are static readonly.
        /// </summary>
        private static readonly char EntrySeparator = (char)wcrmye.sqfrgc(181);
        private static readonly char KeyValueSeparator = (char)wcrmye.sqfrgc(179);

        private string text;
        private string value;
        private string caption;
        private string hotspot;
        /// <summary>
        /// A null value means Formatted must rebuild the string, which is why each setter resets
        /// it.
        /// </summary>
        private string formatted;
        private bool shortValue;
        private bool markerHotspot;

        public string Text
        {
            get { return text; }
            set { text = value; formatted = null; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; formatted = null; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; formatted = null; }
        }

        public string Hotspot
        {
            get { return hotspot; }
            set { hotspot = value; formatted = null; }
        }

        /// <summary>
        /// These write-only flags matter only through the output that Formatted produces.
        /// </summary>
        public bool ShortValue
        {
            set { shortValue = value; formatted = null; }
        }

        public bool MarkerHotspot
        {
            set { markerHotspot = value; formatted = null; }
        }

        public string Formatted
        {
            get
            {
                if (formatted != null)
                {
                    return formatted;
                }
                System.Text.StringBuilder a = new System.Text.StringBuilder();
                a.Append(text);
                // The caption is skipped when it is null or empty, while value and hotspot are
                // added whenever they are non-null, even when empty.
                if (!string.IsNullOrEmpty(caption))
                {
                    a.Append("");
                    a.Append("");
                    a.Append(caption);
                }
                if (value != null)
                {
                    a.Append("");
                    a.Append("");
                    a.Append(value.Length == 0 ? "" : value);
                }
                if (hotspot != null)
                {
                    a.Append("");
                    a.Append("");
                    a.Append(hotspot.Length == 0 ? "" : hotspot);
                }
                if (shortValue)
                {
                    a.Append("");
                }
                if (markerHotspot)
                {
                    a.Append("");
                }
                string b;
                // The result is kept for later reads until a setter clears it.
                formatted = b = a.ToString();
                return b;
            }
        }

        public static HotspotText Parse(string crj)
        {
            // A null input throws ArgumentNullException and an empty one throws ArgumentException.
            if (crj == null)
            {
                throw new System.ArgumentNullException("");
            }
            if (crj.Length == 0)
            {
                throw new System.ArgumentException("");
            }
            HotspotText a = new HotspotText();
            // Empty entries are kept, so a trailing separator in "a<sep>" gives ["a", ""]. The
            // empty entry splits into one part and fails the two-part check below.
            string[] b = crj.Split(new char[] { EntrySeparator });
            for (int c = 0; c < b.Length; c++)
            {
                // Only the whole entry is trimmed, so spaces next to the key/value separator stay
                // part of the key or value.
                string d = b[c].Trim();
                if (c == 0)
                {
                    a.Text = d;
                    continue;
                }
                // A value that contains the key/value separator splits into more than two parts
                // and is rejected.
                string[] e = d.Split(new char[] { KeyValueSeparator });
                if (e.Length != 2)
                {
                    throw new System.ArgumentException("");
                }
                // Unknown keys are ignored, and a repeated key keeps its last value. Both "value"
                // and "version" set Value.
                string h = e[0].ToLowerInvariant();
                switch (h)
                {
                    case "caption":
                        a.Caption = e[1];
                        break;
                    case "value":
                    case "version":
                        a.Value = e[1];
                        break;
                    case "hotspot":
                        a.Hotspot = e[1];
                        break;
                    case "shortvalue":
                        string f = e[1];
                        a.ShortValue = "".Equals(f, System.StringComparison.OrdinalIgnoreCase);
                        break;
                    case "markerhotspot":
                        string g = e[1];
                        a.MarkerHotspot = "".Equals(g, System.StringComparison.OrdinalIgnoreCase);
                        break;
                }
            }
            return a;
        }

        /// <summary>
        /// Parse uses this constructor and leaves the text null until the first entry is read.
        /// </summary>
        internal HotspotText() { }

        public HotspotText(string crk)
        {
            if (crk == null)
            {
                throw new System.ArgumentNullException("text");
            }
            text = crk;
        }

        /// <summary>
        /// The caption may be null, and Formatted then leaves it out.
        /// </summary>
        public HotspotText(string crl, string crm)
        {
            if (crl == null)
            {
                throw new System.ArgumentNullException("");
            }
            text = crl;
            caption = crm;
        }

        public override string ToString() { return Formatted; }
    }
}
