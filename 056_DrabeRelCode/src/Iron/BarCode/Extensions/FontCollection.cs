/*
 * Keeps the fonts of one document as an observable list and finds them by name. AddSystemFont and
 * AddFont ask the backend to register a font with the document. They then stamp the returned
 * PdfFont with the document id and append it, which raises the collection's change notifications.
 * Lookup first tries an exact name match that ignores case and surrounding whitespace, and only
 * then tries a regular-expression match.
 */
using System;

using System.Collections.ObjectModel;


using System.Linq;

using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    internal class FontCollection : ObservableCollection<PdfFont>
    {
        /// <summary>
        /// Shared with every font this collection adds; both fields are fixed at construction.
        /// </summary>
        private readonly dobujd backend;

        private readonly IronSoftware.hpb documentId;

        /// <summary>
        /// Find one Font by its Name
        /// </summary>
        /// <param name="name">Font Name</param>
        /// <returns><see cref="PdfFont"/></returns>
        [System.Runtime.CompilerServices.IndexerName("wuhwwb")]
        public PdfFont this[string name] => Find(name, dobuln.cqlxap(1) != 0);

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal FontCollection(dobujd backend, IronSoftware.hpb documentId)
        {
            this.backend = backend;
            this.documentId = documentId;
        }

        /// <summary>
        /// フォントを名前で検索する
        /// </summary>
        public PdfFont Find(string name, bool subsetOnly = false)
        {
            // With subsetOnly, the search covers only fonts whose IsSubset, taken as 1 or 0,
            // equals dobuln.cqlxap(1); otherwise it covers all items.
            var candidates = subsetOnly ? from font in this.Items where (font.IsSubset ? 1 : 0) == dobuln.cqlxap(1) select font : this.Items;
            // Both sides are trimmed and lower-cased, so " Arial " finds a font named "arial"; a
            // null name throws here.
            var exactMatch = candidates.FirstOrDefault(candidate => candidate.Name.Trim().ToLower() == name.Trim().ToLower());
            // The fallback treats name as a regex pattern, so "Arial" also matches "Arial-BoldMT"
            // and metacharacters in a name act as pattern syntax. The result is null when neither
            // pass finds a font.
            var result = exactMatch ?? candidates.FirstOrDefault(candidate => new System.Text.RegularExpressions.Regex(name).Match(candidate.Name).Success);
            return result;
        }

        public override int GetHashCode()
        {
            var hash = dobuln.cqlxap(1089);
            // Item hashes are folded into a seed with XOR, so the result does not depend on order,
            // and two items with equal hashes cancel each other out.
            foreach (var itemHash in this.Select(font => font.GetHashCode()))
            {
                hash ^= itemHash;
            }
            return hash;
        }

        internal void AddItem(PdfFont font) => this.Add(font);

        /// <summary>
        /// システムにインストールされているいずれかのフォントを<see cref="FontCollection"/>に読み込みます。
        /// </summary>
        /// <param name="name">Font Name</param>
        public PdfFont AddSystemFont(string name)
        {
            var resolvedName = dobuja.ifiboh(name);
            var font = this.backend.AddFont(this.documentId, resolvedName);
            // The document id is stamped on the font so that its later Embed, UnEmbed and
            // ReplaceWith calls address this document.
            font.DocumentId = this.documentId;
            this.AddItem(font);
            return font;
        }

        public PdfFont AddFont(byte[] data)
        {
            var font = this.backend.AddFont(this.documentId, data);
            // The raw bytes are kept on the font so that a later Embed with no argument can reuse
            // them.
            font.FontData = data;
            font.DocumentId = this.documentId;
            this.AddItem(font);
            return font;
        }
    }
}
