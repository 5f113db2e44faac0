// Stand-in for DevExpress.Pdf.PdfDocumentProcessor, PdfDocument, PdfPage, PdfRectangle and PdfPaperSize, on PDFsharp;
// page images are rendered by PDFium (Docnet.Core).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Docnet.Core;
using Docnet.Core.Models;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        private byte[] _loaded;

        public PdfDocument Document { get; private set; }

        /// <summary>
        /// Reads the whole stream, so it may be closed afterwards whatever detachStream says.
        /// </summary>
        public void LoadDocument(Stream stream, bool detachStream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                _loaded = copy.ToArray();
            }
            Document = new PdfDocument(PdfReader.Open(new MemoryStream(_loaded), PdfDocumentOpenMode.Modify));
        }

        public void LoadDocument(string path)
        {
            using (var stream = File.OpenRead(path)) LoadDocument(stream, false);
        }

        /// <summary>
        /// The image of a page of the loaded document (numbered from 1) as it was loaded, scaled so
        /// that its longer edge has the given length in pixels.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmap(int pageNumber, int largestEdgeLength)
        {
            using (var reader = DocLib.Instance.GetDocReader(_loaded, new PageDimensions(largestEdgeLength, largestEdgeLength)))
            using (var page = reader.GetPageReader(pageNumber - 1))
            {
                return XtraPdfViewer.PdfViewer.ToBitmap(page);
            }
        }

        /// <summary>
        /// Starts a new document with no pages in place of the current one.
        /// </summary>
        public void CreateEmptyDocument()
        {
            Document?.Inner.Dispose();
            Document = new PdfDocument(new PdfSharp.Pdf.PdfDocument());
        }

        public PdfPage AddNewPage(PdfRectangle mediaBox)
        {
            PdfSharp.Pdf.PdfPage inner = Document.Inner.AddPage();
            inner.Width = PdfSharp.Drawing.XUnit.FromPoint(mediaBox.Width);
            inner.Height = PdfSharp.Drawing.XUnit.FromPoint(mediaBox.Height);
            var page = new PdfPage(inner);
            Document.Pages.Add(page);
            return page;
        }

        public PdfGraphics CreateGraphics()
        {
            return new PdfGraphics();
        }

        public void SaveDocument(Stream stream, bool leaveOpen)
        {
            Document.Inner.Save(stream, !leaveOpen);
        }

        public void SaveDocument(Stream stream)
        {
            SaveDocument(stream, true);
        }

        public void Dispose()
        {
            Document?.Inner.Dispose();
        }
    }

    public class PdfDocument
    {
        internal PdfDocument(PdfSharp.Pdf.PdfDocument inner)
        {
            Inner = inner;
            Pages = inner.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(page => new PdfPage(page)).ToList();
        }

        internal PdfSharp.Pdf.PdfDocument Inner { get; }

        public IList<PdfPage> Pages { get; }
    }

    public class PdfPage
    {
        internal PdfPage(PdfSharp.Pdf.PdfPage inner)
        {
            Inner = inner;
        }

        internal PdfSharp.Pdf.PdfPage Inner { get; }

        /// <summary>
        /// A page without a crop box is cropped to its media box.
        /// </summary>
        public PdfRectangle CropBox
        {
            get
            {
                PdfSharp.Pdf.PdfRectangle box = Inner.HasCropBox ? Inner.CropBox : Inner.MediaBox;
                return new PdfRectangle(box.Width, box.Height);
            }
        }
    }

    /// <summary>
    /// Paper sizes in points.
    /// </summary>
    public static class PdfPaperSize
    {
        public static PdfRectangle A4 => new PdfRectangle(595, 842);
    }

    public class PdfRectangle
    {
        internal PdfRectangle(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }
    }
}
