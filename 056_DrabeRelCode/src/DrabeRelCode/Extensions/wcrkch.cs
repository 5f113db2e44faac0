/*
 * Maps charset names to charset objects, builds encoding descriptors from those charsets, and
 * turns a descriptor back into a display name. A static constructor fills a name-to-charset table,
 * a set of charsets that never carry a variant, and a name-to-variant table for five code-page
 * names; nothing changes them afterwards. thwhda turns a name into a charset, thwhdb pairs that
 * charset with any variant registered under the name, and thwhcy renders such a descriptor as
 * text. thwhdc exposes the registered names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrkch 
    {
        /// <summary>
        /// Marker for no variant: thwhcy treats it the same as null, and thwhdb attaches this same
        /// value when no variant is registered.
        /// </summary>
        static readonly wcrksa noVariant;
        /// <summary>
        /// Several aliases share one charset, e.g. "ISO8859_7" and "ISO-8859-7" both map to
        /// wcrlaf.frtkqd.
        /// </summary>
        static readonly IDictionary charsetsByName;
        /// <summary>
        /// Only names whose charset needs an extra variant appear here; all five also map to
        /// wcrlaf.frtkqj in charsetsByName.
        /// </summary>
        static readonly IDictionary variantsByName;
        /// <summary>
        /// Charsets for which thwhdb skips the variant lookup entirely.
        /// </summary>
        static readonly wcrjed plainCharsets;
        static wcrkch()
        {
            noVariant = wcrktt.xkrqfg;
            charsetsByName = wcrjcd.kgbefh();
            variantsByName = wcrjcd.kgbefh();
            plainCharsets = new wcrjec();
            // IDictionary.Add rejects a key that is already present, so adding an alias twice
            // would make the type initializer throw.
            charsetsByName.Add(wcrmyh.sqfrgm("", 58734), wcrlaf.frtkqb);
            charsetsByName.Add(wcrmyh.sqfrgm("", 60637), wcrlaf.frtkqb);
            charsetsByName.Add("ISO8859_7", wcrlaf.frtkqd);
            charsetsByName.Add("ISO-8859-7", wcrlaf.frtkqd);
            charsetsByName.Add("ISO8859_8", wcrlaf.frtkqe);
            charsetsByName.Add("ISO-8859-8", wcrlaf.frtkqe);
            charsetsByName.Add("ISO8859_4", wcrlaf.frtkqn);
            charsetsByName.Add("ISO-8859-4", wcrlaf.frtkqn);
            charsetsByName.Add("ISO8859_5", wcrlaf.frtkqk);
            charsetsByName.Add("ISO-8859-5", wcrlaf.frtkqk);
            charsetsByName.Add("ISO8859_6", wcrlaf.frtkql);
            charsetsByName.Add("ISO-8859-6", wcrlaf.frtkql);
            charsetsByName.Add("NOCC", wcrlaf.frtkqm);
            charsetsByName.Add("OCC", wcrlaf.frtkqm);
            charsetsByName.Add("Cp437", wcrlaf.frtkqj);
            charsetsByName.Add("IBM437", wcrlaf.frtkqj);
            charsetsByName.Add("windows-1251", wcrlaf.frtkqj);
            charsetsByName.Add("windows-1252", wcrlaf.frtkqj);
            charsetsByName.Add("windows-1256", wcrlaf.frtkqj);
            charsetsByName.Add("ISO8859_1", wcrkzc.qabkrw);
            charsetsByName.Add("ISO-8859-1", wcrkzc.qabkrw);
            charsetsByName.Add("ISO8859_2", wcrkzc.qabkrx);
            charsetsByName.Add("ISO-8859-2", wcrkzc.qabkrx);
            charsetsByName.Add("ISO8859_3", wcrkzc.qabkry);
            charsetsByName.Add("ISO-8859-3", wcrkzc.qabkry);
            charsetsByName.Add("UTF8", wcrkvn.rhrotn);
            charsetsByName.Add("UTF-8", wcrkvn.rhrotn);
            charsetsByName.Add("windows-31j", wcrlbj.msjqii);
            charsetsByName.Add("EUC-JP", wcrlbj.msjqij);
            charsetsByName.Add("ISO-2022-JP-2", wcrlbj.msjqik);
            charsetsByName.Add("BIG-5", wcrlbj.msjqil);
            charsetsByName.Add("ISO8859_15", wcrkvn.rhrorz);
            charsetsByName.Add("ISO-8859-15", wcrkvn.rhrorz);
            charsetsByName.Add("SJIS", wcrkvn.rhrose);
            charsetsByName.Add("Cp1250", wcrkvn.rhrosf);
            charsetsByName.Add("Cp1251", wcrkvn.rhrosg);
            charsetsByName.Add("Cp1256", wcrkvn.rhrosh);
            charsetsByName.Add("Cp1252", wcrldy.fivmnp);
            charsetsByName.Add(wcrmyh.sqfrgm("", 59528), wcrldy.fivmnp);
            charsetsByName.Add("UTF-16LE", wcrldy.fivmnq);
            charsetsByName.Add("UnicodeLittleUnmarked", wcrldy.fivmnq);
            charsetsByName.Add("US-ASCII", wcrldy.fivmnq);
            // Every charset listed here is also a value in charsetsByName; a charset in this set
            // yields an encoding with no variant.
            plainCharsets.wltixq(wcrkvn.rhrorz);
            plainCharsets.wltixq(wcrkvn.rhrose);
            plainCharsets.wltixq(wcrkvn.rhrosf);
            plainCharsets.wltixq(wcrkvn.rhrosg);
            plainCharsets.wltixq(wcrkvn.rhrosh);
            plainCharsets.wltixq(wcrkvn.rhrotn);
            plainCharsets.wltixq(wcrlbj.msjqii);
            plainCharsets.wltixq(wcrlbj.msjqij);
            plainCharsets.wltixq(wcrlbj.msjqik);
            plainCharsets.wltixq(wcrlbj.msjqil);
            plainCharsets.wltixq(wcrldy.fivmnp);
            plainCharsets.wltixq(wcrldy.fivmnq);
            // Each variant wraps a base encoding built on a different charset plus an integer
            // code; thwhcy later reads the charset back out through the variant.
            variantsByName.Add("Cp437", CreateVariant(new wcrkvp(wcrlap.fturne, wcrktt.xkrqfg), wcrmye.sqfrgc(40)));
            variantsByName.Add("IBM437", CreateVariant(new wcrkvp(wcrlbj.msjqgy, wcrktt.xkrqfg), 28));
            variantsByName.Add("windows-1251", CreateVariant(new wcrkvp(wcrlbj.msjqgv, wcrktt.xkrqfg), wcrmye.sqfrgc(75)));
            variantsByName.Add("windows-1252", CreateVariant(new wcrkvp(wcrlbj.msjqgw, wcrktt.xkrqfg), wcrmye.sqfrgc(73)));
            variantsByName.Add("windows-1256", CreateVariant(new wcrkvp(wcrlbj.msjqgx, wcrktt.xkrqfg), wcrmye.sqfrgc(49)));
        }
        /// <summary>
        /// Checked in order and the first match wins; unlisted charsets fall back to their own
        /// wwyjau. Two different charsets, qabkrs and fivmnj, both give "UTF8".
        /// </summary>
        static string GetCharsetName(wcrktv charset)
        {
            return wcrlaf.frtkri.Equals(charset) ? "CP437" :
                wcrlap.fturne.Equals(charset) ? "ASCII" :
                wcrlbj.msjqgy.Equals(charset) ? "Shift_JIS" :
                wcrlbj.msjqgv.Equals(charset) ? "Cp1251" :
                wcrlbj.msjqgw.Equals(charset) ? "Cp1252" :
                wcrlbj.msjqgx.Equals(charset) ? "Cp1256" :
                wcrkzc.qabkrt.Equals(charset) ? "UTF-16BE" :
                wcrkzc.qabkrs.Equals(charset) ? "UTF8" :
                wcrkzc.qabkru.Equals(charset) ? "ISO8859_1" :
                wcrldy.fivmnj.Equals(charset) ? "UTF8" :
                charset.wwyjau;
        }
        internal static string thwhcy(wcrkvp encoding)
        {
            wcrkrw property = encoding.vnsmxh;
            // A null property and the no-variant marker both fall through to the plain name at the
            // end.
            if (property != null && !noVariant.Equals(property))
            {
                // For the code-page variants built in the constructor, the name shown comes from
                // the charset of the variant's bbqnvt encoding, plus a suffix, not from the outer
                // charset.
                if (encoding.vnsmxf.Equals(wcrlaf.frtkqj))
                {
                    return GetCharsetName(wcrlak.gooiju(property).bbqnvt.vnsmxf) + wcrmyh.sqfrgm("", 58469);
                }
                // Here the property is read as an indexed collection, and one element, cast to a
                // charset, supplies the name before ",ECI=".
                if (encoding.vnsmxf.Equals(wcrkvn.rhrosd))
                {
                    return GetCharsetName((wcrktv)(object)wcrksf.plsomx(property)[wcrmye.sqfrgc(3)]) + ",ECI=";
                }
            }
            // Any other case, including a variant on a charset not tested above, reports the outer
            // charset's own name.
            return encoding.vnsmxf.wwyjau;
        }
        /// <summary>
        /// The variant holds the given encoding, a second encoding that wraps it under
        /// wcrlaf.frtkqh, the code, and a constant 1.
        /// </summary>
        static wcrlak CreateVariant(wcrkvp encoding, int code)
        {
            return new wcrlak(encoding, new wcrkvp(wcrlaf.frtkqh, encoding), new wcrkts(code), new wcrkts(1));
        }
        internal static wcrktv thwhda(string name)
        {
            // The name is passed through wcrjcd.kgbefl before lookup, and thwhdb uses the same
            // step for its variant table.
            name = wcrjcd.kgbefl(name);
            // An unknown name is not rejected; it becomes a new charset carrying that name.
            return (charsetsByName.Contains(name)) ? (wcrktv)charsetsByName[name] : new wcrktv(name);
        }

        internal static wcrkvp thwhdb(wcrktv charset, string name)
        {
            // A plain charset ignores the name, so UTF-8 (wcrkvn.rhrotn) never picks up a variant.
            if (plainCharsets.wltixt(charset)) return new wcrkvp(charset);
            name = wcrjcd.kgbefl(name);
            // A non-plain charset whose name has no registered variant still gets the no-variant
            // marker, which thwhcy then treats as absent.
            return (variantsByName.Contains(name)) ? new wcrkvp (charset, (wcrkrw)variantsByName[name]) : new wcrkvp(charset, wcrktt.xkrqfg);
        }

        /// <summary>
        /// Enumerates the registered alias names, one entry per key, wrapped in wcrjeb.
        /// </summary>
        internal static IEnumerable thwhdc()
        {
            return new wcrjeb(charsetsByName.Keys);
        }
    }
}
