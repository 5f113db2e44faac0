/*
 * Translates between ZXing's BarcodeFormat and the library's BarcodeEncoding in both directions.
 * ToBarcodeEncoding maps one format value to one encoding through a chain of integer comparisons,
 * and the first match wins. ToZXingFormats reads an encoding as a bit-flag set and expands it into
 * a list of formats. It relies on two static format groups, and on the first call it merges them
 * into a shared, deduplicated cache, so both groups must hold their formats before then.
 */
using System.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Converts between ZXing barcode formats and BarcodeEncoding values.
    /// </summary>
    internal static class BarcodeFormatConverter
    {
        /// <summary>
        /// The format group returned as a copy when the encoding equals the first group flag
        /// exactly, and merged in whenever that flag's bits are all set.
        /// </summary>
        private static System.Collections.Generic.List<global::ZXing.BarcodeFormat> firstFormatGroup;
        
        /// <summary>
        /// The counterpart group tied to the second group flag, handled the same way as the first
        /// group.
        /// </summary>
        private static System.Collections.Generic.List<global::ZXing.BarcodeFormat> secondFormatGroup;
        
        /// <summary>
        /// A lazily built union of both groups with duplicates removed. The whole class shares this
        /// one list instance.
        /// </summary>
        private static System.Collections.Generic.List<global::ZXing.BarcodeFormat> allFormats;
        
        internal static global::DrabeRelCode.BarcodeEncoding ToBarcodeEncoding(global::ZXing.BarcodeFormat format)
        {
            int value = (int)format;
            // The base value is read once, and the next two checks compare against offsets from it
            // (+1 and +3) rather than fetching new values.
            int first = wcrmye.sqfrgc(2);

            // Each check compares the whole value, not its bits, so a format matches at most one
            // branch and any value without a match falls through to the default. More than one
            // format can give the same encoding, for example the branches for the values from 78
            // and 80 both return the one from 53.
            if (value == first)
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(80);
            if (value == first + 1)
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(10);
            if (value == first + 3)
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(4);
            if (value == wcrmye.sqfrgc(4))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(74);
            if (value == wcrmye.sqfrgc(74))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(75);
            if (value == wcrmye.sqfrgc(75))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(79);
            if (value == wcrmye.sqfrgc(49))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(49);
            if (value == wcrmye.sqfrgc(50))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(50);
            if (value == wcrmye.sqfrgc(17))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(17);
            if (value == wcrmye.sqfrgc(52))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(57);
            if (value == wcrmye.sqfrgc(53))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(78);
            if (value == wcrmye.sqfrgc(59))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(32);
            if (value == wcrmye.sqfrgc(60))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(45);
            if (value == wcrmye.sqfrgc(56))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(56);
            if (value == wcrmye.sqfrgc(45))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(52);
            if (value == wcrmye.sqfrgc(78))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(53);
            if (value == wcrmye.sqfrgc(77))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(2);
            if (value == wcrmye.sqfrgc(80))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(53);
            if (value == wcrmye.sqfrgc(79))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(59);
            if (value == wcrmye.sqfrgc(57))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(60);
            if (value == wcrmye.sqfrgc(32))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(58);
            if (value == wcrmye.sqfrgc(58))
                return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(81);

            // This is the fallback encoding for every format the chain above does not list.
            return (global::DrabeRelCode.BarcodeEncoding)wcrmye.sqfrgc(3);
        }
        
        internal static System.Collections.Generic.List<global::ZXing.BarcodeFormat> ToZXingFormats(global::DrabeRelCode.BarcodeEncoding encoding)
        {
            // A set is used because several flags add the same format, such as the value from 80,
            // and the set keeps each format once.
            System.Collections.Generic.HashSet<global::ZXing.BarcodeFormat> formats = new System.Collections.Generic.HashSet<global::ZXing.BarcodeFormat>();

            if (allFormats == null)
            {
                allFormats = new System.Collections.Generic.List<global::ZXing.BarcodeFormat>();
                allFormats.AddRange(firstFormatGroup);
                allFormats.AddRange(secondFormatGroup);
                allFormats = allFormats.Distinct().ToList();
            }

            // With no flags set, the method returns the cached list itself rather than a copy, so
            // a caller that changes it changes the cache for every later call.
            if (encoding == 0)
                return allFormats;

            int value = (int)encoding;

            // Exact matches on a group flag take a shortcut and return a fresh copy of that group,
            // skipping the bitwise pass below.
            if (value == wcrmye.sqfrgc(2))
                return firstFormatGroup.ToList();
            if (value == wcrmye.sqfrgc(9))
                return secondFormatGroup.ToList();

            if (IsIncluded(value, wcrmye.sqfrgc(2)))
                formats.UnionWith(firstFormatGroup);
            if (IsIncluded(value, wcrmye.sqfrgc(9)))
                formats.UnionWith(secondFormatGroup);

            // Each call adds its listed formats only when every bit of its flag is present, so a
            // combined encoding gathers the formats of each flag it contains.
            AddIfIncluded(formats, value, wcrmye.sqfrgc(10), wcrmye.sqfrgc(9));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(75), wcrmye.sqfrgc(74));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(4), wcrmye.sqfrgc(10));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(74), wcrmye.sqfrgc(4));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(50), wcrmye.sqfrgc(50), wcrmye.sqfrgc(80));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(49), wcrmye.sqfrgc(49), wcrmye.sqfrgc(80));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(17), wcrmye.sqfrgc(17));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(53), wcrmye.sqfrgc(78), wcrmye.sqfrgc(80));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(52), wcrmye.sqfrgc(45), wcrmye.sqfrgc(80));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(59), wcrmye.sqfrgc(79));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(60), wcrmye.sqfrgc(57));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(45), wcrmye.sqfrgc(60));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(56), wcrmye.sqfrgc(56));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(78), wcrmye.sqfrgc(53));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(80), wcrmye.sqfrgc(2));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(79), wcrmye.sqfrgc(75));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(57), wcrmye.sqfrgc(52));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(32), wcrmye.sqfrgc(59));
            AddIfIncluded(formats, value, wcrmye.sqfrgc(58), wcrmye.sqfrgc(32));

            // If no flag matched, the method logs a message and falls back to the shared list of
            // all formats.
            if (formats.Count == 0)
            {
                global::DrabeRelCode.Logging.Logger.pwyrdn(wcrmyh.sqfrgm("", 60926));
                return allFormats;
            }

            return formats.ToList();
        }

        /// <summary>
        /// The test needs all bits of the flag, not any of them. For example, with encoding 6 (110)
        /// and flag 4, 6 &amp; 4 = 4, so it is included. With flag 5, 6 &amp; 5 = 4, which is not
        /// 5, so it is not.
        /// </summary>
        private static bool IsIncluded(int encoding, int flag)
        {
            return (encoding & flag) == flag;
        }

        /// <summary>
        /// The trailing integers are cast straight to BarcodeFormat and added, so they must be
        /// valid ZXing format values.
        /// </summary>
        private static void AddIfIncluded(System.Collections.Generic.HashSet<global::ZXing.BarcodeFormat> formats, int encoding, int flag, params int[] zxingFormats)
        {
            if (!IsIncluded(encoding, flag))
                return;

            foreach (int zxingFormat in zxingFormats)
                formats.Add((global::ZXing.BarcodeFormat)zxingFormat);
        }
    }
}
