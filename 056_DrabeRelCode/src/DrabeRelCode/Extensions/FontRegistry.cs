/*
 * Keeps one process-wide map from font key to font object, created lazily on first use. Every
 * write and lookup is bracketed by the shyhbp.pwhyhh/pwhyhj pair, with the release in a finally
 * block so it runs even when the body throws. Register adds entries, TryGet looks them up, and
 * Describe renders a sorted listing of all registered names.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class FontRegistry
    {
        /// <summary>
        /// Marked volatile so the null check made outside the guard in Instance sees an instance
        /// written by another thread.
        /// </summary>
        private static volatile FontRegistry instance;

        private readonly Dictionary<string, shygyz> fonts;

        private FontRegistry()
        {
            fonts = new Dictionary<string, shygyz>();
        }

        private static FontRegistry Instance
        {
            get
            {
                if (instance == null)
                {
                    try
                    {
                        shyhbp.pwhyhh();
                        // Checked again after pwhyhh, so a caller that finds the instance already
                        // set at that point does not replace it.
                        if (instance == null)
                        {
                            instance = new FontRegistry();
                        }
                    }
                    finally
                    {
                        shyhbp.pwhyhj();
                    }
                }

                return instance;
            }
        }

        internal static string Describe()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(shyhme.dpdmfv(@"䕔㖮䔠䚔㕭䐥㖧㕦䖕㖣䔥", 59813));
            stringBuilder.Append(shyhme.dpdmfv(@"䕔㖮䔠䔠㖧㘹䓥㘹䔫䚹", 60513));
            Dictionary<string, shygyz>.KeyCollection keys = Instance.fonts.Keys;
            string[] names = new string[keys.Count];
            // The keys are copied and sorted case-insensitively by ordinal comparison, so the
            // listing order does not depend on dictionary order or on culture.
            keys.CopyTo(names, shyhmb.dpdmfl(3));
            Array.Sort(names, StringComparer.OrdinalIgnoreCase);
            for (int i = shyhmb.dpdmfl(3); i < names.Length; i += shyhmb.dpdmfl(2))
            {
                string name = names[i];
                string[] parts = new string[shyhmb.dpdmfl(29)];
                // Each entry joins fixed text, the name, more fixed text, the font's ebvnjw value
                // and closing text.
                parts[shyhmb.dpdmfl(3)] = shyhme.dpdmfv(@"ᩐԐ䜠䔐愹䕘塡㖢㕤㗡乣㘵匤hS'ᩖᴈ䕔㖮䔠䚔㕭䐥㖧㕦䖕㖣䔥厇'", 59271);
                parts[shyhmb.dpdmfl(2)] = name;
                parts[shyhmb.dpdmfl(9)] = shyhme.dpdmfv(@"乙堨刢崣冡剥剨卥嵨娫嵦圧呧劧厇'", 62986);
                parts[shyhmb.dpdmfl(20)] = Instance.fonts[name].ebvnjw;
                parts[shyhmb.dpdmfl(10)] = shyhme.dpdmfv(@"厩圶匠", 61945);
                stringBuilder.Append(string.Concat(parts));
            }

            stringBuilder.Append(shyhme.dpdmfv(@"䕔㖮䔠䔠㖧㘹䓥㘹䔫䚹", 61945));
            return stringBuilder.ToString();
        }

        public static void Register(shygyz font)
        {
            try
            {
                shyhbp.pwhyhh();
                // Keyed by the font's ebvnkf. Dictionary.Add throws ArgumentException for a key
                // already present and ArgumentNullException for a null key, and the release still
                // runs.
                Instance.fonts.Add(font.ebvnkf, font);
            }
            finally
            {
                shyhbp.pwhyhj();
            }
        }

        public static bool TryGet(string name, out shygyz font)
        {
            try
            {
                shyhbp.pwhyhh();
                // For a name that is not present, this returns false with font set to its default
                // value; a null name throws ArgumentNullException.
                return Instance.fonts.TryGetValue(name, out font);
            }
            finally
            {
                shyhbp.pwhyhj();
            }
        }
    }
}
