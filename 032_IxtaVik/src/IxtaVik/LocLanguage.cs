using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace IxtaVik
{
    /// <summary>A localized text with its tool tip.</summary>
    public struct LocalizationString
    {
        public LocalizationString(string text, string tooltip)
        {
            this.text = text;
            this.tooltip = tooltip;
        }

        public string text;
        public string tooltip;

        public override string ToString() => text;
    }

    /// <summary>
    /// A language of the localized texts and its strings, kept by string id. Languages lists the
    /// known languages; their strings are added with Add.
    /// </summary>
    public class LocLanguage
    {
        private readonly Dictionary<string, LocString> strings = new Dictionary<string, LocString>();

        /// <summary>
        /// Each language takes its strings from this assembly's resource LocStrings.{id}.xml, when
        /// there is one: only the product language (English) has a table.
        /// </summary>
        public static List<LocLanguage> Languages { get; } = LoadStrings(new List<LocLanguage>
        {
            new LocLanguage(1, "English"),
            new LocLanguage(2, "Deutsch"),
            new LocLanguage(3, "Français"),
            new LocLanguage(4, "Italiano"),
        });

        /// <summary>Reads the LocString elements (attributes id, text, tooltip) of each language's table.</summary>
        private static List<LocLanguage> LoadStrings(List<LocLanguage> languages)
        {
            foreach (LocLanguage language in languages)
            {
                using (Stream stream = typeof(LocLanguage).Assembly.GetManifestResourceStream("IxtaVik.LocStrings." + language.id + ".xml"))
                {
                    if (stream == null)
                        continue;
                    foreach (XElement item in XDocument.Load(stream).Root.Elements("LocString"))
                        language.Add(new LocString { id = (int)item.Attribute("id"), text = (string)item.Attribute("text"), tooltip = (string)item.Attribute("tooltip") });
                }
            }
            return languages;
        }

        public LocLanguage(int id, string name, string version = "1.0")
        {
            this.id = id;
            this.name = name;
            this.version = version;
        }

        public int id { get; }
        public string name { get; }
        public string version { get; set; }

        public static LocLanguage FindById(int id) => Languages.FirstOrDefault(l => l.id == id);

        /// <summary>The string of that id, or null.</summary>
        public LocString this[string id] => id != null && strings.TryGetValue(id, out var value) ? value : null;

        public void Add(LocString item) => strings[item.stringID] = item;

        /// <summary>The strings of the language; hidden ones only when asked for.</summary>
        public LocString[] GetStrings(bool withHidden) => strings.Values.Where(s => withHidden || !s.hidden).ToArray();

        /// <summary>The text and tool tip of the string id; the default text (or the id) when the language has no such string.</summary>
        public LocalizationString Localize(string id, string defaultText)
        {
            LocString item = this[id];
            if (item == null)
                return new LocalizationString(defaultText ?? id, defaultText ?? id);
            return new LocalizationString(item.text, item.tooltip ?? item.text);
        }
    }

    /// <summary>
    /// Builds a text from a pattern: {0}, {1}, ... take the values, {x} is a line break.
    /// </summary>
    public static partial class TzFormat
    {
        public static string CreateText(string text, params object[] values)
        {
            if (text == null)
                return null;
            var result = new StringBuilder(text.Replace("{x}", Environment.NewLine));
            if (values != null)
                for (int i = 0; i < values.Length; i++)
                    result.Replace("{" + i + "}", Convert.ToString(values[i]));
            return result.ToString();
        }
    }
}
