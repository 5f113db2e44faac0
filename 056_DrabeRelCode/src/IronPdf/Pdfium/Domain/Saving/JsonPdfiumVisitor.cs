using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Forms;

namespace IronPdf.Pdfium.Domain.Saving
{
    /// <summary>
    /// A visitor that generates JSON output of a PDFium document.
    /// </summary>
    internal class JsonPdfiumVisitor : IPdfiumVisitor<string>
    {
        /// <summary>
        /// A JSON result for this visitor.
        /// </summary>
        public string Result
        {
            get
            {
                return root.ToString(
                    Newtonsoft.Json.Formatting.Indented, new JsonConverter[0]);
            }
        }

        private JObject root = new JObject();

        /// <summary>
        /// Visits a document to generate a property graph.
        /// </summary>
        /// <param name="document">The document being visited.</param>
        public virtual void Visit(IPdfiumDocument document)
        {
            root.Add("page-count", document.Pages.Count());
            root.Add("producer", document.Producer);
            root.Add("creator", document.Creator);
            root.Add("keywords", document.Keywords);
            root.Add("title", document.Title);
            root.Add("metadata", JObject.FromObject(document.Dictionary));
            root.Add("creation-date", document.CreationDate);
            root.Add("mod-date", document.ModificationDate);
            root.Add("subject", document.Subject);
            root.Add("author", document.Author);

            if (document.Pages.Count() > 0)
                root.Add("pages", new JArray());
        }

        /// <summary>
        /// Visits a page to generate a property graph.
        /// </summary>
        /// <param name="page">The page being visited.</param>
        public virtual void Visit(IPdfiumPage page)
        {
            ((JArray)root[Strings.visitor_json_key_pages])
                .Add(JObject.FromObject(new
                {
                    index = page.Index,
                    metadata = page.Dictionary,
                    text = page.Text,
                    width = page.Width,
                    height = page.Height
                }));
        }

        /// <summary>
        /// Converts the graph into a JSON string.
        /// </summary>
        public override string ToString()
        {
            return Result;
        }

        /// <summary>
        /// Visits a form to generate a property graph.
        /// </summary>
        /// <param name="form">The form being visited.</param>
        public void Visit(PdfiumForm form)
        {
            if (form != null)
            {
                if (form.Fields.Any())
                {
                    JObject pj = (JObject)((JArray)root[Strings.visitor_json_key_formfields])
                        [form.Page.Index - 1];

                    JObject @f = JObject.FromObject(new
                    {
                        fields_count = form.Fields.Count(),
                        metadata = form.Dictionary
                    });

                    @f.Add(Strings.visitor_json_key_fields, new JArray());
                    pj.Add(Strings.visitor_json_key_urn, @f);
                }
            }
        }

        /// <summary>
        /// Visits a form to generate a property graph.
        /// </summary>
        /// <param name="field">The form field.</param>
        public void Visit(PdfiumFormField field)
        {
            ((JArray)((JObject)((JObject)((JArray)root[Strings.visitor_json_key_formfields])
                    [field.Form.Page.Index - 1])[Strings.visitor_json_key_urn])[Strings.visitor_json_key_fields])
                .Add(JObject.FromObject(new
                {
                    index = field.Index,
                    metadata = field.Dictionary,
                    value = field.Value
                }));
        }
    }
}
