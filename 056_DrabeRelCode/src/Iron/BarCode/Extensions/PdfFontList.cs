using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Collection of PDF fonts.
    /// </summary>
    internal class PdfFontList : ObservableCollection<PdfFontData>
    {
        private readonly SrrInteropService _operatorBox;
        private readonly IDocumentId _documentId;

        /// <summary>
        /// Creates a new instance (This constructor is internal because it has no business working outside the SDK Library).
        /// </summary>
        /// <param name="operatorBox">SrrInteropService instance.</param>
        /// <param name="documentId">Id of the document containing the fonts.</param>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal PdfFontList(SrrInteropService operatorBox, IDocumentId documentId)
        {
            _operatorBox = operatorBox;
            _documentId = documentId;
        }

        /// <summary>
        /// Allow dictionary like access to the fonts.
        /// </summary>
        /// <param name="name">Font name.</param>
        /// <returns>Potential matched font.</returns>
        public PdfFontData this[string name] => GetFontData(name, ConstantTable.GetInt32(1) != 0);

        /// <summary>
        /// Gets the font by the specified name.<br/>
        /// If there is not an exact match, the first font whose name matches the given name as a pattern is returned.
        /// </summary>
        /// <param name="name">Font name.</param>
        /// <param name="isOnlyDocumentFonts">Whether or not to exclusively search 'Document Fonts'.</param>
        /// <returns>Potential matched font.</returns>
        public PdfFontData? GetFontData(string name, bool isOnlyDocumentFonts = false)
        {
            // When isOnlyDocumentFonts is false the whole collection is searched, including fonts
            // that are not document fonts.
            var list = isOnlyDocumentFonts ? this.Items.Where(font => (font.IsDocumentFont ? 1 : 0) == ConstantTable.GetInt32(1)) : this.Items;
            // The exact match ignores case and surrounding whitespace; only when it fails is the
            // name used as a regular expression, so regex metacharacters in a name change its
            // meaning and an invalid pattern throws.
            var font = list.FirstOrDefault(f => f.Name.Trim().ToLower() == name.Trim().ToLower()) ?? list.FirstOrDefault(f => new Regex(name).Match(f.Name).Success);  // Sometimes the reported value is wrong (not a valid name) so also try to match the extracted value
            return font;
        }

        /// <summary>
        /// The hash depends only on which item hashes are present, not on their order, because XOR
        /// is commutative; two equal items cancel each other out.
        /// </summary>
        public override int GetHashCode()
        {
            // Seed taken from the constant table, so an empty list hashes to this value rather
            // than zero.
            var hash = ConstantTable.GetInt32(1082);

            // Creates the custom hash by XOR'ing all items (in the list) together.
            foreach (int itemHash in this.Select(f => f.GetHashCode()).ToList())
            {
                hash = hash ^ itemHash;
            }

            return hash;
        }

        /// <summary>
        /// Adds the specified font data to the collection.
        /// </summary>
        /// <param name="fontData">The font.</param>
        internal void AddFontData(PdfFontData fontData)
        {
            this.Add(fontData);
        }

        /// <summary>
        /// Adds a font to the PDF document.
        /// </summary>
        /// <param name="path">The path to the .otf, .oft, .ttf or ttc file.<br/>
        /// On Windows, use Environment.GetFolderPath(Environment.SpecialFolder.Fonts) to get the System Fonts directory.<br/>
        /// On Linux/Docker, try using /usr/share/fonts/ or /fonts/ from your Operating System root, e.g PdfFontList.AddFont("/usr/share/fonts/ApexSans-Book.ttf")<br/>
        /// If the font is in the wwwroot folder as an IIS hosted web app, please try PdfFontList.AddFont(context.Server.MapPath("path_from_IIS_root_to_font_file"))<br/>
        /// </param>
        /// <returns></returns>
        public PdfFontData AddFont(string path)
        {
            // The path is normalized before it reaches the interop layer, so platform-specific
            // separators are handled in one place.
            var normalizedPath = PlatformHelper.NormalizePath(path);
            // The native side registers the font first; the returned data is only added to this
            // list after that call succeeds, so a failure leaves the list unchanged.
            var fontData = _operatorBox.AddFont(_documentId, normalizedPath);
            // The owning document id is stamped on the returned data so later lookups can tie the
            // font to this document.
            fontData.DocumentId = _documentId;
            AddFontData(fontData);
            return fontData;
        }

        /// <summary>
        /// Adds a font to the PDF document.
        /// </summary>
        /// <param name="data">The font data.</param>
        /// <returns></returns>
        public PdfFontData AddFont(byte[] data)
        {
            var fontData = _operatorBox.AddFont(_documentId, data);
            // The caller's byte array is kept by reference on the font data, so changing the array
            // afterwards also changes what the font data holds.
            fontData.FontData = data;
            fontData.DocumentId = _documentId;
            AddFontData(fontData);
            return fontData;
        }
    }
}
