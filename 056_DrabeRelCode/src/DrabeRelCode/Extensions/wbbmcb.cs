/*
 * Translates between barcode format names and format objects through three static tables filled
 * once by the static constructor: a name-to-format map that has several alias names per format, a
 * format-to-name map with one name per format, and a set of supported formats. grrodq passes the
 * incoming name through wbblwx.efqhhw before looking it up and builds a new wbbnps from the name
 * when no key matches. grrodr does the reverse lookup and falls back to the format's xbchit value.
 * grrods consults the supported set to choose the wbbnrm constructor, and lullhz exposes the
 * accepted names.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Enumerates barcode formats known to this package.
    /// </summary>
    internal sealed class wbbmcb
    {
        /// <summary>
        /// A map between their use in the C# wrapper and implementation
        /// </summary>
        private static readonly IDictionary formatsByName = wbblwx.efqhhs();
        /// <summary>
        /// Holds one name per format, so a format reached through several aliases in formatsByName
        /// always comes back under a single name here, such as UPC_E for tkgoxm.
        /// </summary>
        private static readonly IDictionary namesByFormat;
        /// <summary>
        /// Formats outside this set are still wrapped by grrods, but with an extra wbbnpq.weyobq
        /// argument.
        /// </summary>
        private static readonly wbblyx supportedFormats;
        /// <summary>
        /// The static initializer of formatsByName runs before this body, so the map already exists
        /// when the Add calls below run.
        /// </summary>
        static wbbmcb()
        {
            namesByFormat = wbblwx.efqhhs();
            supportedFormats = new wbblyw();

            // IDictionary.Add rejects a key that is already present, so each name may appear only
            // once across these lines.
            formatsByName.Add(wbbqea.ivdtrb("", 63611), wbbnwg.tkgoxj);
            formatsByName.Add(@"EAN_8", wbbnwg.tkgoxj);
            // Hyphenated and underscored spellings both lead to the same format, so either form is
            // accepted by grrodq.
            formatsByName.Add(@"EAN-13", wbbnwg.tkgoxl);
            formatsByName.Add(@"EAN_13", wbbnwg.tkgoxl);
            formatsByName.Add(wbbqea.ivdtrb("", 57879), wbbnwg.tkgoxm);
            formatsByName.Add(wbbqea.ivdtrb("", 60781), wbbnwg.tkgoxm);
            formatsByName.Add(@"UPC_E", wbbnwg.tkgoxm);
            formatsByName.Add(wbbqea.ivdtrb("", 59869), wbbnwg.tkgoxm);
            formatsByName.Add(wbbqea.ivdtrb("", 62981), wbbnwg.tkgoxv);
            formatsByName.Add(wbbqea.ivdtrb("", 58652), wbbnwg.tkgoxv);
            formatsByName.Add(@"UPC_A", wbbnwg.tkgoxv);
            formatsByName.Add(wbbqea.ivdtrb("", 61732), wbbnwg.tkgoxv);
            formatsByName.Add(wbbqea.ivdtrb("", 62117), wbbnwg.tkgoxs);
            formatsByName.Add(wbbqea.ivdtrb("", 62224), wbbnwg.tkgoxs);
            formatsByName.Add(@"RSS_EXPANDED", wbbnwg.tkgoxs);
            formatsByName.Add(wbbqea.ivdtrb("", 58818), wbbnwg.tkgoxs);
            formatsByName.Add(wbbqea.ivdtrb("", 61800), wbbnwg.tkgoxt);
            formatsByName.Add(wbbqea.ivdtrb("", 58883), wbbnwg.tkgoxt);
            formatsByName.Add(@"RSS_14", wbbnwg.tkgoxt);
            formatsByName.Add(wbbqea.ivdtrb("", 61757), wbbnwg.tkgoxt);
            formatsByName.Add(wbbqea.ivdtrb("", 57746), wbbnwg.tkgoxu);
            formatsByName.Add(wbbqea.ivdtrb("", 63355), wbbnwg.tkgoxu);
            formatsByName.Add(@"UPC_EAN_EXTENSION", wbbnwg.tkgoxu);
            formatsByName.Add(wbbqea.ivdtrb("", 60741), wbbnwg.tkgoxu);
            formatsByName.Add(wbbqea.ivdtrb("", 58931), wbbnwg.tkgoxw);
            formatsByName.Add(wbbqea.ivdtrb("", 59900), wbbnwg.tkgoxw);
            formatsByName.Add(@"IMB", wbbnwg.tkgoxw);
            formatsByName.Add(wbbqea.ivdtrb("", 59479), wbbnwg.tkgoxw);
            formatsByName.Add(wbbqea.ivdtrb("", 63031), wbbnwg.tkgoxx);
            formatsByName.Add(wbbqea.ivdtrb("", 61329), wbbnwg.tkgoxx);
            formatsByName.Add(@"POSTNET", wbbnwg.tkgoxx);
            formatsByName.Add(wbbqea.ivdtrb("", 62460), wbbnwg.tkgoxx);
            // The three Plessey-style spellings map to three different wbbnvd members rather than
            // to one shared format.
            formatsByName.Add(wbbqea.ivdtrb("", 59487), wbbnvd.jmjffq);
            formatsByName.Add(@"PLESSY", wbbnvd.jmjffq);
            formatsByName.Add(wbbqea.ivdtrb("", 62251), wbbnvd.jmjffr);
            formatsByName.Add(@"PLESSIS", wbbnvd.jmjffr);
            formatsByName.Add(wbbqea.ivdtrb("", 60646), wbbnvd.jmjffs);
            formatsByName.Add(@"PLESSEY", wbbnvd.jmjffs);
            formatsByName.Add(@"ITF", wbbnrk.dxqrhs);
            formatsByName.Add(wbbqea.ivdtrb("", 60188), wbbnrk.dxqrhs);
            formatsByName.Add(@"MAXICODE", wbbnxm.hdmyik);
            formatsByName.Add(@"MSI", wbbnxm.hdmyil);
            formatsByName.Add(@"CODE_39", wbbnrk.dxqrge);
            formatsByName.Add(wbbqea.ivdtrb("", 61519), wbbnrk.dxqrge);
            formatsByName.Add(@"CODE_93", wbbnrk.dxqrgj);
            formatsByName.Add(@"CODE_128", wbbnrk.dxqrgk);
            formatsByName.Add(@"CODABAR", wbbnrk.dxqrgl);
            formatsByName.Add(@"DATA_MATRIX", wbbnrk.dxqrgm);
            formatsByName.Add(wbbqea.ivdtrb("", 62569), wbboab.dkahwj);
            formatsByName.Add(wbbqea.ivdtrb("", 62666), wbboab.dkahwj);

            // The default mapping from implementation to wrapper
            namesByFormat.Add(wbbnwg.tkgoxj, @"EAN_8");
            // Lookups in this map rely on the format objects' equality and hashing, so a newly
            // built wbbnps with equal content finds its entry only if wbbnps defines equality by
            // value.
            namesByFormat.Add(wbbnwg.tkgoxl, @"EAN_13");
            namesByFormat.Add(wbbnwg.tkgoxm, @"UPC_E");
            namesByFormat.Add(wbbnwg.tkgoxv, @"UPC_A");
            namesByFormat.Add(wbbnwg.tkgoxs, @"RSS_EXPANDED");
            namesByFormat.Add(wbbnwg.tkgoxt, @"RSS_14");
            namesByFormat.Add(wbbnwg.tkgoxu, @"UPC_EAN_EXTENSION");
            namesByFormat.Add(wbbnwg.tkgoxw, @"IMB");
            namesByFormat.Add(wbbnwg.tkgoxx, @"POSTNET");
            namesByFormat.Add(wbbnvd.jmjffq, @"PLESSY");
            namesByFormat.Add(wbbnvd.jmjffr, @"PLESSIS");
            namesByFormat.Add(wbbnvd.jmjffs, @"PLESSEY");
            namesByFormat.Add(wbbnrk.dxqrhs, @"ITF");
            namesByFormat.Add(wbbnxm.hdmyik, @"MAXICODE");
            namesByFormat.Add(wbbnxm.hdmyil, @"MSI");
            namesByFormat.Add(wbbnrk.dxqrge, @"CODE_39");
            namesByFormat.Add(wbbnrk.dxqrgj, @"CODE_93");
            namesByFormat.Add(wbbnrk.dxqrgk, @"CODE_128");
            namesByFormat.Add(wbbnrk.dxqrgl, @"CODABAR");
            namesByFormat.Add(wbbnrk.dxqrgm, @"DATA_MATRIX");
            namesByFormat.Add(wbboab.dkahwj, wbbqea.ivdtrb("", 62569));
            // These three formats have names here but no key in formatsByName, so their names are
            // missing from lullhz, and grrodq for such a name falls back to building a new wbbnps.
            namesByFormat.Add(wbbnwq.hwmcgp, @"PDF_417");
            namesByFormat.Add(wbbnwq.hwmcgy, @"AZTEC");
            namesByFormat.Add(wbbnwq.hwmcgx, @"QR_CODE");

            // To filter out the formats that are supported from the rest
            supportedFormats.ucaivk(wbbnrk.dxqrge);
            // Nine formats are marked supported, and each of them also has an entry in
            // namesByFormat.
            supportedFormats.ucaivk(wbbnrk.dxqrgj);
            supportedFormats.ucaivk(wbbnrk.dxqrgk);
            supportedFormats.ucaivk(wbbnrk.dxqrgl);
            supportedFormats.ucaivk(wbbnrk.dxqrgm);
            supportedFormats.ucaivk(wbbnrk.dxqrhs);
            supportedFormats.ucaivk(wbbnwq.hwmcgx);
            supportedFormats.ucaivk(wbbnxm.hdmyik);
            supportedFormats.ucaivk(wbbnxm.hdmyil);
        }

        /// <summary>
        /// Gets the value of the zxing format associated with the given format name
        /// </summary>
        /// <param name="formatName">The format name.</param>
        /// <returns>The value of the zxing format</returns>
        internal static wbbnps grrodq(string formatName)
        {
            // Keys in formatsByName must match the form this call produces, or a listed name would
            // miss its entry.
            formatName = wbblwx.efqhhw(formatName);

            // A name with no entry does not fail: it yields a fresh wbbnps built from the name
            // after the wbblwx.efqhhw call.
            return formatsByName.Contains(formatName) ? (wbbnps)formatsByName[formatName] : new wbbnps(formatName);
        }

        /// <summary>
        /// Gets the name of the format associated with the given zxing format
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns>The format name</returns>
        internal static string grrodr(wbbnps format)
        {
            // For a format such as tkgoxj this returns EAN_8, and for one with no entry it returns
            // the format's own xbchit value.
            return namesByFormat.Contains(format) ? (string)namesByFormat[format] : format.xbchit;
        }

        /// <summary>
        /// Creates a wrapper instance out of a zxing format
        /// </summary>
        /// <param name="format">The zxing format.</param>
        /// <returns>The target object</returns>
        internal static wbbnrm grrods(wbbnps format)
        {
            // The membership test against supportedFormats is the only thing that decides between
            // the two constructors.
            return supportedFormats.ucaivn(format) ? new wbbnrm(format) : new wbbnrm(format, wbbnpq.weyobq);
        }

        /// <summary>
        /// Gets a list of the supported barcode format names
        /// </summary>
        internal static IEnumerable lullhz
        {
            get
            {
                // Only formatsByName keys are listed, so aliases are included while names found
                // solely in namesByFormat are not.
                return new wbblyv(formatsByName.Keys);
            }
        }
    }
}
