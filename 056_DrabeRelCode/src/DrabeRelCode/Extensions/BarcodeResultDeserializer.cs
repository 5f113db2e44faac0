/*
 * Converts a multiple-barcode result, fetched from the service locator, into JSON nodes placed in
 * the base class's root under the multiple-result key. LoadProperties fetches the result and
 * stores it in a field. ImportJResults then walks each barcode result, and ImportJResult writes
 * its details, tags, encoding, reader, values, lines and regions, adding each optional section
 * only when it has content. Reading of values, lines and regions is wrapped in EnterParts and
 * ExitParts calls on their parts. Attributes whose owner matches the item's name are copied when
 * the reader options allow it, optionally filtered by category, and a failure on one result is
 * reported while the loop moves on.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class BarcodeResultDeserializer : WorkDeserializer
    {
        /// <summary>
        /// Read during import: IncludeAttributes governs values and lines, IncludeRegionAttributes
        /// governs regions, and AttributeCategories acts as a category filter.
        /// </summary>
        private BarcodeResultReaderOptions _options;
        /// <summary>
        /// Set by LoadProperties before ImportJResults runs; every import method reads it, so they
        /// depend on that order.
        /// </summary>
        private DrabeRelCode.Results.MultipleBarcodeResult _result;

        public BarcodeResultDeserializer(JsonObjectNode j, BarcodeResultReaderOptions opt) : base(j)
        {
            _options = opt;
        }

        /// <summary>
        /// If the service locator returns no result, this returns before touching the root, so the
        /// output gets no multiple-result key at all.
        /// </summary>
        public override void LoadProperties()
        {
            DrabeRelCode.Results.MultipleBarcodeResult result = (DrabeRelCode.Results.MultipleBarcodeResult)ServiceLocator.Current.GetService(typeof(DrabeRelCode.Results.MultipleBarcodeResult));
            if (result == null)
                return;
            _result = result;

            System.Collections.Generic.List<JsonObjectNode> tokens = new System.Collections.Generic.List<JsonObjectNode>();
            // The list is attached to the root before it is filled, so results are appended in
            // place; if every result fails, the key still holds an empty list.
            _root.Add(Keywords.MULTIPLE_BARCODE_RESULT, tokens);

            ImportJResults(tokens);
        }

        private void ImportJResults(List<JsonObjectNode> jtokens)
        {
            foreach (var token in _result.Results)
            {
                var jobj = new JsonObjectNode();
                // A node is added only after its import succeeds; an exception from one result
                // drops that node, is passed to WriteLoadPropertyError, and the loop continues
                // with the next result.
                try
                {
                    ImportJResult(jobj, token);
                    jtokens.Add(jobj);
                }
                catch (Exception ex)
                {
                    WriteLoadPropertyError(ex);
                }
            }
        }

        private void ImportJResult(JsonObjectNode jobj, DrabeRelCode.Results.BarcodeResult it)
        {
            // With no details, jobj stays empty but the caller still adds it, so the list gets an
            // empty object for this result.
            if (it.Details == null)
                return;

            var details = it.Details;
            ICollection<string> tags = details.Tags;
            jobj.AddValue(Keywords.RESULT_VALUE, details.Value);
            jobj.AddString(Keywords.TEXT, details.Text);
            jobj.AddString(Keywords.RESULT_FORMAT, details.Format);
            jobj.AddValue(Keywords.INDEX, details.Index);

            // Tags are written only when present and non-empty, so a consumer sees no tags key
            // rather than an empty array.
            if (tags != null && tags.Count != 0)
            {
                var jtags = new JsonArrayNode();
                foreach (string tag in tags)
                    jtags.Add(tag);
                jobj.Add(Keywords.RESULT_TAGS, jtags);
            }

            var encoding = details.Encoding;
            if (encoding != null)
            {
                var jencoding = new JsonObjectNode();
                jencoding.AddValue(Keywords.NAME, encoding.Name);
                jencoding.AddValue(Keywords.TEXT, encoding.Text);
                jencoding.AddValue(Keywords.ENCODING_VERSION, encoding.Version);
                jencoding.AddValue(Keywords.ENCODING_MODE, encoding.Mode);
                jobj.Add(Keywords.RESULT_ENCODING, jencoding);
            }

            var reader = details.Reader;
            if (reader != null)
            {
                var jreader = new JsonObjectNode();
                jreader.AddValue(Keywords.NAME, reader.Name);
                jreader.AddValue(Keywords.READER_VERSION, reader.Version);
                jreader.AddValue(Keywords.TEXT, reader.Text);
                jobj.Add(Keywords.RESULT_READER, jreader);
            }

            var values = details.Values;
            if (values.Count != 0)
            {
                var jvalues = new List<JsonObjectNode>();
                foreach (var value in values)
                {
                    var jvalue = new JsonObjectNode();
                    // Enter is called before any property of the value is read, and Exit runs in
                    // the finally block, so each part that implements IAccessScope is exited even
                    // if reading or attribute import throws.
                    EnterParts(value.Parts);
                    try
                    {
                        jvalue.AddValue(Keywords.TEXT, value.Text);
                        jvalue.Add(Keywords.NAME, value.Name);
                        jvalue.AddValue(Keywords.INDEX, value.Index);
                        if (_options.IncludeAttributes)
                            ImportJAttributes(jvalue, value.Name, it.ValueAttributes);
                    }
                    finally
                    {
                        ExitParts(value.Parts);
                    }
                    jvalues.Add(jvalue);
                }
                if (jvalues.Count != 0)
                    jobj.Add(Keywords.RESULT_VALUES, jvalues);
            }

            var lines = details.Lines;
            if (lines != null && lines.Count != 0)
            {
                var jlines = new List<JsonObjectNode>();
                foreach (var line in lines)
                {
                    var jline = new JsonObjectNode();
                    EnterParts(line.Parts);
                    try
                    {
                        jline.AddValue(Keywords.TEXT, line.Text);
                        jline.Add(Keywords.NAME, line.Name);
                        jline.AddValue(Keywords.INDEX, line.Index);
                        if (_options.IncludeAttributes)
                            ImportJAttributes(jline, line.Name, it.LineAttributes);
                    }
                    finally
                    {
                        ExitParts(line.Parts);
                    }
                    jlines.Add(jline);
                }
                if (jlines.Count != 0)
                    jobj.Add(Keywords.RESULT_LINES, jlines);
            }

            var regions = details.Regions;
            if (regions != null && regions.Count != 0)
            {
                var jregions = new List<JsonNode>();
                foreach (var region in regions)
                {
                    var jregion = new JsonObjectNode();
                    EnterParts(region.Parts);
                    try
                    {
                        jregion.AddValue(Keywords.TEXT, region.Text);
                        jregion.Add(Keywords.NAME, region.Name);
                        // The bounds are written as compact text, not as a nested JSON structure.
                        jregion.Add(Keywords.BOUNDS, ValueFormatter.ToText(region.Bounds, ValueFormat.Compact));
                        // Region attributes use their own option flag, separate from the one used
                        // for values and lines.
                        if (_options.IncludeRegionAttributes)
                            ImportJAttributes(jregion, region.Name, it.RegionAttributes);
                    }
                    finally
                    {
                        ExitParts(region.Parts);
                    }
                    jregions.Add(jregion);
                }
                if (jregions.Count != 0)
                    jobj.Add(Keywords.RESULT_REGIONS, jregions);
            }
        }

        /// <summary>
        /// Copies only attributes whose key owner equals the given item name; for owner "Line1"
        /// with attributes keyed to Line1 and Line2, only Line1's are written. An empty category
        /// list lets every category through, otherwise only the listed categories pass.
        /// </summary>
        private void ImportJAttributes(JsonObjectNode jobj, string owner, IDictionary<AttributeKey, AttributeData> attributes)
        {
            if (attributes.Count == 0)
                return;

            // Copying into a fresh list means a null AttributeCategories behaves like an empty
            // filter, which lets every category through.
            var categories = new List<string>();
            if (_options.AttributeCategories != null)
                categories.AddRange(_options.AttributeCategories);

            var jattrs = new List<JsonObjectNode>();
            foreach (var pair in attributes)
            {
                var key = pair.Key;
                if (key.Owner != owner)
                    continue;
                if (categories.Count != 0 && !categories.Contains(key.Category))
                    continue;

                var data = pair.Value;
                var jattr = new JsonObjectNode();
                ImportJAttribute(jattr, data);
                jattrs.Add(jattr);
            }

            // The extended-attribute key is added only if at least one attribute survived the
            // owner and category checks.
            if (jattrs.Count != 0)
                jobj.Add(Keywords.RESULT_EXT_ATTR, jattrs);
        }

        private void ImportJAttribute(JsonObjectNode jobj, AttributeData data)
        {
            // Name, value and type go through Add, while index and confidence go through AddValue.
            jobj.Add(Keywords.ATTR_NAME, data.Name);
            jobj.Add(Keywords.ATTR_VALUE, data.Value);
            jobj.Add(Keywords.ATTR_TYPE, data.Type);
            jobj.AddValue(Keywords.ATTR_INDEX, data.Index);
            jobj.AddValue(Keywords.ATTR_CONFIDENCE, data.Confidence);
        }

        /// <summary>
        /// Calls Enter on each part that implements IAccessScope and ignores the other parts;
        /// ExitParts is called later with the same sequence to balance it.
        /// </summary>
        private void EnterParts(IEnumerable<IResultPart> parts)
        {
            foreach (var part in parts)
            {
                var scope = part as IAccessScope;
                if (scope != null)
                    scope.Enter();
            }
        }

        private void ExitParts(IEnumerable<IResultPart> parts)
        {
            foreach (var part in parts)
            {
                var scope = part as IAccessScope;
                if (scope != null)
                    scope.Exit();
            }
        }
    }
}
