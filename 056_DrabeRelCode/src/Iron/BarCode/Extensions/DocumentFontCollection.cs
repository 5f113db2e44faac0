/*
 * Keeps an observable list of the fonts in one document, tied to a single engine and document id.
 * AddFont asks the engine to create a font, stamps it with this document's id and appends it,
 * which raises the usual collection-change events. Lookups match by name, first exactly and then
 * by pattern.
 */
using Iron.Drawing.Internal;
using IronSoftware.Abstractions.Pdf;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal class DocumentFontCollection : ObservableCollection<DocumentFont>
    {

        private readonly orrbhd _engine;
        private readonly IDocumentId _documentId;

        /// <summary>
        /// Passes ignoreOutlineFonts true, so only fonts with IsBitmapFont set are searched.
        /// </summary>
        public DocumentFont this[string name]
        {
            get
            {
                return FindFont(name, ignoreOutlineFonts: true);
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal DocumentFontCollection(orrbhd engine, IDocumentId documentId)
        {
            _engine = engine;
            _documentId = documentId;
        }

        /// <summary>
        /// First looks for an exact match after trimming and lowercasing both names. If none is
        /// found, it treats name as a regular expression and tests it against each Name, so "Arial"
        /// also finds "Arial,Bold" in that second pass. Returns null when neither pass matches.
        /// </summary>
        public DocumentFont FindFont(string name, bool ignoreOutlineFonts = false)
        {
            var query = ignoreOutlineFonts ? this.Items.Where(f => f.IsBitmapFont == true) : this.Items;
            return
                query.FirstOrDefault(f => f.Name.Trim().ToLower() == name.Trim().ToLower()) ??
                query.FirstOrDefault(f => new Regex(name).Match(f.Name).Success);
        }

        /// <summary>
        /// XORs every font's hash into a seed of 666, so order does not matter and two equal hashes
        /// cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            int hashValue = 666;
            foreach (int value in this.Select(font => font.GetHashCode()))
            {
                hashValue ^= value;
            }
            return hashValue;
        }

        internal void AddInternal(DocumentFont font)
        {
            base.Add(font);
        }

        /// <summary>
        /// Normalises the name with orrbgz.oxuhnk before handing it to the engine.
        /// </summary>
        public DocumentFont AddFont(string name)
        {
            string stdNameByName = orrbgz.oxuhnk(name);
            DocumentFont font = _engine.AddFont(_documentId, stdNameByName);
            font.DocumentId = _documentId;
            AddInternal(font);
            return font;
        }

        /// <summary>
        /// Keeps the bytes on the font so a later EmbedFont() call with no arguments can reuse
        /// them.
        /// </summary>
        public DocumentFont AddFont(byte[] fontData)
        {
            DocumentFont font = _engine.AddFont(_documentId, fontData);
            font.FontData = fontData;
            font.DocumentId = _documentId;
            AddInternal(font);
            return font;
        }
    }
}
