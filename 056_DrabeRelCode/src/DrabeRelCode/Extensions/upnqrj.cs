/*
 * Keeps one process-wide registry of loaded fonts, indexed both by name and by a 64-bit signature.
 * Each public method wraps its dictionary access between upnqxf.trenud and upnqxf.trenuf, with
 * trenuf in a finally block so it runs even when the body throws. Registration looks the font up
 * by name first: a name hit either returns the stored font or throws, and a miss adds the font to
 * both dictionaries. A text dump lists the registered names in case-insensitive order.
 */
using DrabeRelCode.Extensions.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Registry of the truetype fonts that have been loaded
    /// </summary>
    /// <remarks>
    /// Fonts are registered by name and by signature
    /// </remarks>
    [DebuggerDisplay("{DebuggerDisplay}")]
    internal sealed class upnqrj
    {
        /// <summary>
        /// Appended after every font entry and once more at the end, so an empty registry still
        /// produces the header followed by one LineEnd.
        /// </summary>
        private const string LineEnd = "<------------------------------------------- ";

        /// <summary>
        /// Volatile so the unguarded null check in Instance reads the most recently written
        /// reference rather than a stale cached one.
        /// </summary>
        private static volatile upnqrj instance;//singleton

        //Font name Vs. Font
        private readonly Dictionary<string, upnqri> fontsByName;
        //Font signature Vs. Font
        private readonly Dictionary<ulong, upnqri> fontsBySignature;

        private upnqrj()
        {
            // Names compare ignoring case, so "Arial" and "ARIAL" are the same key; signatures
            // compare by exact value.
            fontsByName = new Dictionary<string, upnqri>(StringComparer.OrdinalIgnoreCase);
            fontsBySignature = new Dictionary<ulong, upnqri>();
        }

        private string DebuggerDisplay =>
            string.Format(CultureInfo.InvariantCulture, "Fonts Loaded: {0}", fontsByName.Count);

        private static upnqrj Instance
        {
            get
            {
                if (instance == null)//fast check (no locking)
                {
                    try
                    {
                        upnqxf.trenud();//slow check and locking
                        // Checked again after trenud because another thread may have created the
                        // instance between the first check and this point.
                        if (instance == null)
                        {
                            instance = new upnqrj();
                        }
                    }
                    finally
                    {
                        upnqxf.trenuf();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Human-readable font information for debugging and inspection use
        /// </summary>
        /// <remarks>
        /// Not an efficient or lock-safe method. Use with caution.
        /// </remarks>
        [NotNull]
        internal static string oqhfsr()
        {
            string[] fontKeys = null;
            StringBuilder sb = new StringBuilder();

            sb.Append("---------------------------------------------- ");

            sb.Append("Font Collections Loaded ------------------------------------------");


            Dictionary<string, upnqri>.KeyCollection kc = Instance.fontsByName.Keys;

            fontKeys = new string[kc.Count];
            kc.CopyTo(fontKeys, 0);


            // The keys are sorted so the dump order does not depend on the order fonts were
            // registered.
            Array.Sort(fontKeys, StringComparer.OrdinalIgnoreCase);

            string currFont;
            string[] keyRef;
            int i;

            keyRef = fontKeys;
            i = 0;

            while (i < keyRef.Length)
            {
                currFont = keyRef[i];

                // Each entry reads "--->" + name + ":_:" + the font's bpesdd value + LineEnd.
                sb.Append("--->"
                  + currFont
                  + ":_:"
                  + Instance.fontsByName[currFont].bpesdd
                  + LineEnd);


                i += 1;
            }


            sb.Append(LineEnd);



            return sb.ToString();
        }




        /// <summary>
        /// Registers a font by its name and signature
        /// </summary>
        /// <param name="font"></param>
        /// <returns>The font already registered under that name if it has the same signature, otherwise the given font</returns>
        [NotNull]
        public static upnqri oqhfss([NotNull] upnqri font)
        {
            try
            {
                upnqxf.trenud();

                upnqri existing;
                // Name decides the outcome: same name with the same signature returns the already
                // stored instance, so callers should keep the returned font rather than the one
                // they passed in.
                if (oqhfst(font.bpescx, out existing))
                {
                    if (existing.bpescy != font.bpescy)
                        throw new InvalidOperationException("A font with this name has already been loaded into the factory but the fonts do not have the same signature");

                    return existing;
                }

                // Both indexes hold the same object; Add throws ArgumentException if the name or
                // the signature is already a key.
                Instance.fontsByName.Add(font.bpescx, font);
                Instance.fontsBySignature.Add(font.bpescy, font);

                return font;
            }
            finally
            {
                upnqxf.trenuf();
            }
        }

        [Pure]
        [ContractAnnotation("=> false, font:null; => true, font:notnull")]
        public static bool oqhfst(string name, out upnqri font)
        {
            try
            {
                upnqxf.trenud();
                // On a miss this returns false and font is null; a null name makes TryGetValue
                // throw ArgumentNullException.
                return Instance.fontsByName.TryGetValue(name, out font);
            }
            finally
            {
                upnqxf.trenuf();
            }
        }

        [Pure]
        [ContractAnnotation("=> false, font:null; => true, font:notnull")]
        public static bool oqhfsu(ulong signature, out upnqri font)
        {
            try
            {
                upnqxf.trenud();
                // On a miss this returns false and font is null.
                return Instance.fontsBySignature.TryGetValue(signature, out font);
            }
            finally
            {
                upnqxf.trenuf();
            }
        }
    }
}
