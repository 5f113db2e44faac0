using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Loading;
using IronPdf.Pdfium.Domain.Native;
using IronPdf.Pdfium.Domain.Native.Marshaling;
using IronPdf.Pdfium.Domain.Saving;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

namespace IronPdf.Pdfium.Domain
{
    /// <summary>
    /// A representation of a PDF document which holds data of a PDF file
    /// </summary>
    internal class PdfiumDocument : IPdfiumDocument, INativeObject, IDisposable, IPdfiumVisitorAcceptor
    {

        #region begin: Resource disposal

        // To detect redundant calls
        private bool disposedValue = false;

        #endregion

        #region begin: IDisposable Support

        /// <inheritdoc cref="IDisposable.Dispose"/>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        #endregion

        /// <summary>
        /// Disposes <see cref="IPdfiumDocument"/> and releases resources
        /// </summary>
        public void Close()
        {
            foreach (var page in Pages)
                page.Dispose();

            loader?.UnloadFormEnvironment(this);
            loader?.Dispose();
            Handle = null;
        }

        /// <inheritdoc />
        public void Accept<TResult>(IPdfiumVisitor<TResult> visitor)
        {
            visitor?.Visit(this);

            foreach (var page in Pages)
                ((IPdfiumVisitorAcceptor)page).Accept(visitor);
        }

        /// <summary>
        /// Saves <see cref="PdfiumDocument"/> with the given <see cref="IPdfiumSaver"/>
        /// </summary>
        public void Save(IPdfiumSaver saver)
        {
            // Save metadata.
            saver?.SaveMetadata(this, "Creator", Creator);
            saver?.SaveMetadata(this, "Title", Title);
            saver?.SaveMetadata(this, "Author", Author);
            saver?.SaveMetadata(this, "Subject", Subject);
            saver?.SaveMetadata(this, "Keywords", Keywords);
            saver?.SaveMetadata(this, "Producer", Producer);
            saver?.SaveMetadata(this, "CreationDate", CreationDate);
            saver?.SaveMetadata(this, "ModificationDate", ModificationDate);

            // Save document.
            saver?.SaveDocument(this);
        }

        /// <summary>
        /// Returns PDF document as a collection of <see cref="Image"/>s with the given DPI, 1 Image per page
        /// </summary>
        /// <param name="dpi">DPI to be used while constructing the images</param>
        public IEnumerable<Image> ToImages(int dpi = 300)
        {
            List<Image> list = new List<Image>();

            foreach (var page in Pages)
            {
                var image = page.ToImage(null, null, dpi, dpi);
                if (image != null)
                    list.Add(image);
            }

            return list;
        }

        /// <summary>
        /// Stamps a text on all pages of the current document
        /// </summary>
        public void Stamp(string text, Matrix matrix = null, Color color = default, Font font = null)
        {
            foreach (var page in Pages)
                page.Stamp(text, matrix, color, font);
        }

        #region Properties

        /// <summary>
        /// Handle of the <see cref="PdfiumDocument"/> on the native layer
        /// </summary>
        public IntPtr? Handle { get; private set; } = null;

        /// <inheritdoc />
        public PdfAccessPermission Permissions { get; private set; }

        /// <summary>
        /// Handle of the form fill environment object on the native layer
        /// </summary>
        public IntPtr? FormEnvironmentHandle { get; private set; } = null;

        /// <summary>
        /// Returns bookmarks of the document
        /// </summary>
        public IEnumerable<IPdfiumBookmark> Bookmarks { get; private set; }

        /// <summary>
        /// Collection of <see cref="IPdfiumPage"/>s
        /// </summary>
        public IEnumerable<IPdfiumPage> Pages { get; private set; }

        /// <summary>
        /// Metadata dictionary of the document
        /// </summary>
        public IDictionary<string, object> Dictionary { get; private set; } =
            null;

        /// <summary>
        /// Underlying native binding provider
        /// </summary>
        public INativeBindingProvider Provider { get; private set; } =
            null;

        /// <inheritdoc />
        public string Text => LoadText();

        /// <summary>
        /// Creator of the document
        /// </summary>
        public string Creator
        {
            get; set;
        }

        /// <summary>
        /// Title of the document
        /// </summary>
        public string Title
        {
            get; set;
        }

        /// <summary>
        /// Author of the document
        /// </summary>
        public string Author
        {
            get; set;
        }

        /// <summary>
        /// Subject of the document
        /// </summary>
        public string Subject
        {
            get; set;
        }

        /// <summary>
        /// Keywords of the document
        /// </summary>
        public string Keywords
        {
            get; set;
        }

        /// <summary>
        /// Producer of the document
        /// </summary>
        public string Producer
        {
            get; set;
        }

        /// <summary>
        /// Creation date of the document
        /// </summary>
        public DateTime? CreationDate
        {
            get; set;
        }

        /// <summary>
        /// Modification date of the document
        /// </summary>
        public DateTime? ModificationDate
        {
            get; set;
        }

        #region var: Loader

        private IPdfiumLoader loader;

        #endregion

        #endregion

        /// <summary>
        /// Initiates a <see cref="PdfiumDocument"/> instance
        /// </summary>
        public PdfiumDocument() =>
            Pages = new PdfiumPage[0];

        /// <summary>
        /// Loads a PDF document from the provided <see cref="Stream"/> with the given password
        /// </summary>
        public void Load(Stream stream, string password = null) =>
            Load(new StreamPdfiumLoader(stream, password));

        /// <summary>
        /// Saves the <see cref="PdfiumDocument"/> to the given <see cref="Stream"/> with the associated <see cref="INativeBindingProvider"/>
        /// </summary>
        public void Save(Stream stream) =>
            Save(new StreamPdfiumSaver(stream) { Provider = Provider });

        /// <summary>
        /// Concatenates all <see cref="IPdfiumPage.Text"/>s of <see cref="Pages"/>
        /// </summary>
        private string LoadText() =>
            string.Join(Environment.NewLine, Pages.Select(x => x.Text));

        /// <summary>
        /// Loads a PDF document with the given <see cref="IPdfiumLoader"/>
        /// </summary>
        public void Load(IPdfiumLoader loader)
        {
            this.loader = loader;

            Provider = loader?.Provider;

            {
                var results = loader?.LoadDocument();
                Handle = results?.Item1;
                Permissions = results?.Item2 ?? PdfAccessPermission.NotProtected;
            }

            FormEnvironmentHandle = loader?.LoadFormEnvironment(this);

            Dictionary = new Dictionary<string, object>();
            Pages = loader?.LoadPages(this) ??
                    new IPdfiumPage[0];

            {
                Creator = loader?.LoadMetadata<string>(this, "Creator");
                Title = loader?.LoadMetadata<string>(this, "Title");
                Author = loader?.LoadMetadata<string>(this, "Author");
                Subject = loader?.LoadMetadata<string>(this, "Subject");
                Keywords = loader?.LoadMetadata<string>(this, "Keywords");
                Producer = loader?.LoadMetadata<string>(this, "Producer");
                CreationDate = loader?.LoadMetadata<DateTime>(this, "CreationDate");
                ModificationDate = loader?.LoadMetadata<DateTime>(this, "ModificationDate");
            }

            Bookmarks = loader?.LoadBookmarks(this) ??
            new IPdfiumBookmark[0];
        }
    }
}
