/*
 * Wraps a native Pdfium engine behind managed methods that act on documents named by integer ids,
 * which are handed back to the native calls on each later use. A single lazily created instance
 * first deploys the native binaries, then registers a log callback and starts the engine; Dispose
 * shuts the engine down and clears the callback. Most methods follow one pattern: copy inputs into
 * unmanaged memory, call PdfiumInterop, release that memory, and treat a negative (for some calls,
 * below one) result as failure raised through RetrieveNativeErrorAndThrow. Buffers the native side
 * returns are copied into managed arrays and released with PdfiumInterop.FreeBytes, while buffers
 * allocated here are released with Marshal.FreeHGlobal. Drawing methods turn ImageSharp RGBA
 * pixels into a BGRA unmanaged buffer and pass it with per-placement coordinate lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace IronSoftware.Pdfium
{

    internal class PdfiumClient : IDisposable, IPdfClient
    {
        /// <summary>
        /// Lowest bit of the form-field flags word, which the PDF field-flags standard assigns to
        /// read-only; GetFormFieldIsReadOnly tests it and SetFormFieldIsReadOnly sets or clears it
        /// while keeping the other bits.
        /// </summary>
        private const int ReadOnlyFieldFlag = 1;

        /// <summary>
        /// Makes Dispose run its shutdown only once, whether it is reached from user code or from
        /// the finalizer.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Reading this property is what triggers Create on first use; later reads return the same
        /// client.
        /// </summary>
        public static PdfiumClient Instance => _instance?.Value;

        /// <summary>
        /// Lazy with its default mode runs Create at most once even when several threads read
        /// Instance together, so the native engine is deployed and initialized a single time per
        /// process.
        /// </summary>
        private static readonly Lazy<PdfiumClient> _instance = new Lazy<PdfiumClient>(PdfiumClient.Create);

        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays reachable; a delegate
        /// known only to native code could be garbage-collected while Pdfium still calls it.
        /// </summary>
        private static StringDelegate _eventLog = null;

        /// <summary>
        /// Deployment has to come before the constructor, because the constructor immediately calls
        /// into the native library through PdfiumClientInit.
        /// </summary>
        internal static PdfiumClient Create()
        {
            // try deploying the native Pdfium binaries if we need to:
            IronSoftware.Deployment.DeploymentEngine.Deploy<PdfiumDeployment>(PdfiumDeployment.DeploymentDirectory, false);

            PdfiumClient client = new PdfiumClient();

            return client;
        }

        /// <summary>
        /// Protected so instances come from Create, which deploys the native binaries first.
        /// </summary>
        protected PdfiumClient()
        {
            PdfiumClientInit();
        }

        /// <summary>
        /// Runs the same shutdown as an explicit Dispose if the client is collected without one;
        /// the _disposed flag stops a second shutdown.
        /// </summary>
        ~PdfiumClient()
        {
            Dispose();
        }

        /// <summary>
        /// Shutdown failures are logged and swallowed rather than thrown, so Dispose never raises;
        /// the log callback is cleared and the flag set whatever the outcome.
        /// </summary>
        public virtual void Dispose()
        {
            if (_disposed)
                return;
            try
            {
                Logger.Log("Cleaning-up Pdfium client", ConsoleColor.DarkYellow);
                // The native shutdown reports success as non-zero; zero is turned into an
                // exception that the catch below logs.
                bool success = PdfiumInterop.Shutdown() != 0;
                if (!success)
                    RetrieveNativeErrorAndThrow("Error while shutting-down Pdfium");
            }
            catch (Exception ex)
            {
                Logger.Log("Warning! Error ignored while shutting down Pdfium", ex, ConsoleColor.DarkRed);
            }
            // Clearing the callback after shutdown stops native code from calling into a managed
            // delegate after the client is finished.
            PdfiumInterop.SetLogEvent(null);
            _disposed = true;
        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch block see corrupted-state exceptions
        /// such as access violations from the native engine, so they are logged before being
        /// rethrown.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void PdfiumClientInit()
        {
            try
            {
                // The callback must be registered before InitializePdfEngine so messages emitted
                // during start-up already reach OnLog.
                _eventLog = new StringDelegate(OnLog);
                PdfiumInterop.SetLogEvent(_eventLog);
                // As with Shutdown, non-zero means success; a zero result pulls the native error
                // text and throws.
                bool success = PdfiumInterop.InitializePdfEngine() != 0;
                if (!success)
                    RetrieveNativeErrorAndThrow("Error while initializing Pdfium");
            }
            catch (Exception ex)
            {
                Logger.Log("Error while initializing Chrome", ex, ConsoleColor.DarkRed);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the non-negative native result; a negative value means the attachment was not
        /// added.
        /// </summary>
        public int AddAttachment(int id, string name)
        {
            int response = PdfiumInterop.AddAttachment(id, name);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while adding new attachment '" + name + "'");
            return response;
        }

        /// <summary>
        /// Width and height default to 100 by 20 units; the native call takes the page index before
        /// the name and URL, in a different order from this method's parameters.
        /// </summary>
        public void AddLinkAnnotation(int id, string name, string url, int pageIndex, int x, int y, int width = 100, int height = 20)
        {
            int response = PdfiumInterop.AddLinkAnnotation(id, pageIndex, name, url, x, y, width, height);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while adding link annotation");
        }

        /// <summary>
        /// A result below one is treated as failure, so a successful call always reports at least
        /// one revision.
        /// </summary>
        public int GetRevisionCount(int id)
        {
            int response = PdfiumInterop.GetRevisionCount(id);
            if (response < 1)
                RetrieveNativeErrorAndThrow("Error while retrieving revision count for document " + id);
            return response;
        }

        /// <summary>
        /// Unlike attachment data, a zero-length revision counts as an error here; only lengths of
        /// one or more are copied out.
        /// </summary>
        public byte[] GetRevision(int id, int index)
        {
            IntPtr dataPointer;
            int length = PdfiumInterop.GetRevision(id, index, out dataPointer);
            if (length < 1)
                RetrieveNativeErrorAndThrow("Error while retrieving revision " + index + " of document " + id);
            byte[] bytes = new byte[length];
            Marshal.Copy(dataPointer, bytes, 0, length);
            // The buffer came from the native side, so it is handed back to
            // PdfiumInterop.FreeBytes rather than Marshal.FreeHGlobal.
            PdfiumInterop.FreeBytes(dataPointer, 1);
            return bytes;
        }

        /// <summary>
        /// Pairs pages by position: destination page N receives the objects of source page N, so
        /// the source needs at least as many pages as the highest index selected.
        /// </summary>
        public void AddLayersFromAnotherPdfAllPages(int destId, LayerMode layermode, IEnumerable<int> toPageIndexes, int srcId)
        {
            // A null selection means every page of the destination document, counted once before
            // the loop.
            if (toPageIndexes == null)
            {
                // select every destination (to) page:
                int destPageCount = PdfiumInterop.GetPageCount(destId);
                if (destPageCount < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + destId);
                toPageIndexes = Enumerable.Range(0, destPageCount);
            }

            foreach (var toPageIndex in toPageIndexes)
            {
                int response;
                // Overlay appends the source objects after the page's existing ones so they are
                // drawn on top; Underlay prepends them so they are drawn beneath.
                switch (layermode)
                {
                    case LayerMode.Overlay:
                        response = PdfiumInterop.MergePageObjectsAppend(srcId, toPageIndex, destId, toPageIndex);
                        break;
                    case LayerMode.Underlay:
                        response = PdfiumInterop.MergePageObjectsPrepend(srcId, toPageIndex, destId, toPageIndex);
                        break;
                    default:
                        // Reached only inside the loop, so an unknown mode with an empty page list
                        // passes without error.
                        throw new Exception("Invalid LayerMode: " + layermode.ToString());
                }
                if (response < 0)
                    RetrieveNativeErrorAndThrow("Error while merging two pdf documents");
            }
        }

        /// <summary>
        /// Unlike AddLayersFromAnotherPdfAllPages, one source page (backgroundPdfPageIndex, default
        /// the first) is stamped onto every selected destination page.
        /// </summary>
        public void AddLayersFromAnotherPdf(int destId, LayerMode layermode, IEnumerable<int> toPageIndexes, int srcId, int backgroundPdfPageIndex = 0)
        {
            if (toPageIndexes == null)
            {
                // select every destination (to) page:
                int destPageCount = PdfiumInterop.GetPageCount(destId);
                if (destPageCount < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + destId);
                toPageIndexes = Enumerable.Range(0, destPageCount);
            }

            foreach (var toPageIndex in toPageIndexes)
            {
                int response;
                switch (layermode)
                {
                    case LayerMode.Overlay:
                        response = PdfiumInterop.MergePageObjectsAppend(srcId, backgroundPdfPageIndex, destId, toPageIndex);
                        break;
                    case LayerMode.Underlay:
                        response = PdfiumInterop.MergePageObjectsPrepend(srcId, backgroundPdfPageIndex, destId, toPageIndex);
                        break;
                    default:
                        throw new Exception("Invalid LayerMode: " + layermode.ToString());
                }
                if (response < 0)
                    RetrieveNativeErrorAndThrow("Error while merging two pdf documents");
            }
        }

        public void CompressImages(int id, int quality, bool useVisible)
        {
            int response = PdfiumInterop.CompressImages(id, quality, useVisible ? 1 : 0);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while compressing images for document " + id);
        }

        /// <summary>
        /// The indexes are packed into a contiguous native int array, and the non-negative native
        /// result is returned to the caller as is.
        /// </summary>
        public int CopyPages(int srcId, IEnumerable<int> pageIndexes)
        {
            int pageCount = pageIndexes.Count();
            IntPtr pageIndexesPointer = Marshal.AllocHGlobal(sizeof(int) * pageCount);
            Marshal.Copy(pageIndexes.ToArray(), 0, pageIndexesPointer, pageCount);
            int response = PdfiumInterop.CopyDocumentPages(srcId, pageIndexesPointer, pageCount);
            // Freed before the error check so the array is released whether or not the copy
            // succeeded.
            Marshal.FreeHGlobal(pageIndexesPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while copying pages from document " + srcId + " to a new document");
            return response;
        }

        /// <summary>
        /// The native call returns the references still held on the document, so a close only drops
        /// one reference and is logged with the count left.
        /// </summary>
        public void CloseDocument(int id)
        {
            int refCount = PdfiumInterop.CloseDocument(id);
            if (refCount < 0)
                RetrieveNativeErrorAndThrow("Error while closing document " + id);
            Logger.Log("Document " + id + " has " + refCount + " references remaining", ConsoleColor.DarkYellow);
        }

        /// <summary>
        /// The bitmap is turned into an unmanaged BGRA buffer by Scan0; this method owns that
        /// buffer and frees it after the native draw.
        /// </summary>
        public void DrawImage(int id,
                              AnyBitmap bitmap, int pageIndex,
                              double x, double y, double desiredWidth, double desiredHeight,
                              PixelFormat format = PixelFormat.Format32bppArgb)
        {
            if (bitmap == null)
                throw new ArgumentNullException(nameof(bitmap), "Invalid (null) bitmap for drawing images onto a document");

            Image<Rgba32> image = (Image<Rgba32>)bitmap;

            IntPtr dataPointer = Scan0(image); // 32 bit BGRA format

            // For a 32-bit image Stride gives 4 bytes per pixel, e.g. width 100 gives 4 * ((100*32
            // + 31) / 32) = 400, so a 50-row image gives a size of 20000 bytes.
            int stride = Math.Abs(Stride(image));
            int size = stride * image.Height;

            int samplesPerPixel;
            // Both accepted formats use the same 4-byte buffer; the choice only changes the
            // samples-per-pixel value passed to the native side, 3 or 4.
            switch (format)
            {
                case PixelFormat.Format32bppRgb:
                    samplesPerPixel = 3;
                    break;
                case PixelFormat.Format32bppArgb:
                    samplesPerPixel = 4;
                    break;
                default:
                    throw new ArgumentException("Currently only Format32bppArgb and Format32bppRgb formats are supported");
            }

            int response = PdfiumInterop.DrawImage(id, pageIndex, dataPointer, size, x, y, bitmap.Width, bitmap.Height, desiredWidth, desiredHeight, samplesPerPixel);

            // Freed before the error check so the pixel buffer is released even when drawing
            // failed.
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while drawing image");
        }

        /// <summary>
        /// Draws the same bitmap several times in one native call; entry i of each list describes
        /// placement i.
        /// </summary>
        public void DrawImages(int id,
                              AnyBitmap bitmap, List<int> pageIndices,
                              List<double> xs, List<double> ys, List<double> desiredWidths, List<double> desiredHeights,
                              PixelFormat format = PixelFormat.Format32bppArgb)
        {

            if (bitmap == null)
                throw new ArgumentNullException(nameof(bitmap), "Invalid (null) bitmap for drawing images onto a document");


            // The lists are read in parallel by index, so differing lengths are rejected before
            // any unmanaged memory is allocated.
            if (pageIndices.Count != xs.Count ||
                pageIndices.Count != ys.Count ||
                pageIndices.Count != desiredWidths.Count ||
                pageIndices.Count != desiredHeights.Count)
                throw new ArgumentException("Error while drawing images onto document: all list parameters must contain the same number of elements");

            Image<Rgba32> image = (Image<Rgba32>)bitmap;

            IntPtr dataPointer = Scan0(image); // 32 bit BGRA format

            int stride = Math.Abs(Stride(image));
            int size = stride * image.Height;

            int samplesPerPixel;
            switch (format)
            {
                case PixelFormat.Format32bppRgb:
                    samplesPerPixel = 3;
                    break;
                case PixelFormat.Format32bppArgb:
                    samplesPerPixel = 4;
                    break;
                default:
                    throw new ArgumentException("Currently only Format32bppArgb and Format32bppRgb formats are supported");
            }

            IntPtr pageIndicesPointer = CopyToUnmanaged(pageIndices);
            IntPtr xsPointer = CopyToUnmanaged(xs);
            IntPtr ysPointer = CopyToUnmanaged(ys);
            IntPtr desiredWidthsPointer = CopyToUnmanaged(desiredWidths);
            IntPtr desiredHeightsPointer = CopyToUnmanaged(desiredHeights);

            // desiredWidths.Count serves as the placement count, which the check above makes equal
            // to every other list's count.
            int response = PdfiumInterop.DrawImages(id, desiredWidths.Count, pageIndicesPointer, dataPointer, size, xsPointer, ysPointer, bitmap.Width, bitmap.Height, desiredWidthsPointer, desiredHeightsPointer, samplesPerPixel);

            // Each unmanaged array, and the pixel buffer, is freed before the error check so none
            // of them outlives the call.
            Marshal.FreeHGlobal(pageIndicesPointer);
            Marshal.FreeHGlobal(xsPointer);
            Marshal.FreeHGlobal(ysPointer);
            Marshal.FreeHGlobal(desiredWidthsPointer);
            Marshal.FreeHGlobal(desiredHeightsPointer);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while drawing images");
        }

        /// <summary>
        /// Returns one result per page in the order given, each the native response cast to
        /// FlattenLayoutResult; the first failing page throws and drops the results gathered so
        /// far.
        /// </summary>
        public List<FlattenLayoutResult> FlattenPages(int id, IEnumerable<int> pages, FlattenLayoutMode style)
        {
            List<FlattenLayoutResult> resv = new List<FlattenLayoutResult>();
            foreach (var page in pages)
            {
                int response = PdfiumInterop.FlattenPage(id, page, (int)style);
                if (response < 0)
                    RetrieveNativeErrorAndThrow("Error while flattening page " + page + " of document " + id);
                resv.Add((FlattenLayoutResult)response);
            }
            return resv;
        }

        /// <summary>
        /// The index argument is passed straight through as the native page index for the count.
        /// </summary>
        public int GetAnnotationCount(int id, int index)
        {
            int response = PdfiumInterop.GetAnnotationCount(id, index);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while annotation count for document " + id);
            return response;
        }

        public int GetAttachmentCount(int id)
        {
            int response = PdfiumInterop.GetAttachmentCount(id);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while attachment count for document " + id);
            return response;
        }

        /// <summary>
        /// A zero length is valid here and yields an empty array; only negative lengths are errors.
        /// </summary>
        public byte[] GetAttachmentData(int id, int index)
        {
            IntPtr dataPointer;
            int length = PdfiumInterop.GetAttachmentData(id, index, out dataPointer);
            if (length < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving data for attachment " + index);
            byte[] bytes = new byte[length];
            Marshal.Copy(dataPointer, bytes, 0, length);
            PdfiumInterop.FreeBytes(dataPointer, 1);
            return bytes;
        }

        public string GetAttachmentName(int id, int index)
        {
            IntPtr namePointer;
            int length = PdfiumInterop.GetAttachmentName(id, index, out namePointer);
            if (length < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving name for attachment " + index);
            // The native call reports the string's length, which StringMarshaler uses to read
            // exactly that many units from the pointer.
            string name = StringMarshaler.PointerToString(namePointer, length);
            PdfiumInterop.FreeBytes(namePointer, 1);
            return name;
        }

        public byte[] GetBytes(int id, bool incremental)
        {
            IntPtr dataPointer = IntPtr.Zero;
            // The incremental flag goes to the native side as 1 or 0.
            int length = PdfiumInterop.GetDocumentBytes(id, out dataPointer, incremental ? 1 : 0);
            if (length < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving bytes for document " + id);
            byte[] bytes = new byte[length];
            Marshal.Copy(dataPointer, bytes, 0, length);
            PdfiumInterop.FreeBytes(dataPointer, 1);
            return bytes;
        }

        /// <summary>
        /// The option count is not checked for errors before sizing the array; each option is
        /// fetched one by one by index.
        /// </summary>
        public string[] GetComboBoxFieldOptions(int id, int pageIndex, int annotationIndex)
        {
            int countResponse = PdfiumInterop.GetFormFieldValueOptionsCount(id, pageIndex, annotationIndex);

            string[] resv = new string[countResponse];
            for (int i = 0; i < countResponse; i++)
            {
                IntPtr optionPointer;
                int optionLength = PdfiumInterop.GetFormFieldValueOption(id, pageIndex, annotationIndex, i, out optionPointer);
                if (optionLength < 0)
                {
                    RetrieveNativeErrorAndThrow("Error while retrieving option " + i + " for form field " + annotationIndex + " on page " + pageIndex + " in document " + id);
                }
                else if (optionLength > 0)
                {
                    resv[i] = StringMarshaler.PointerToString(optionPointer, optionLength);
                    PdfiumInterop.FreeBytes(optionPointer, 1);
                }
                else
                {
                    // A zero-length option is stored as an empty string and no native buffer is
                    // freed for it.
                    resv[i] = "";
                }
            }

            return resv;
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces, e.g. a value " Red" matches option "red ";
        /// -1 is returned when nothing matches, and the first match wins when options repeat.
        /// </summary>
        public int GetComboBoxSelectedIndex(int id, int pageIndex, int annotationIndex)
        {
            var options = GetComboBoxFieldOptions(id, pageIndex, annotationIndex).Select(o => o.ToLower().Trim()).ToList();
            var value = GetFormFieldValue(id, pageIndex, annotationIndex).ToLower().Trim();
            int selectedIndex = options.FindIndex(o => o == value);
            return (selectedIndex);
        }

        /// <summary>
        /// E.g. flags 3 give 3 &amp; 1 = 1, so the field is read-only; flags 2 give 0, so it is
        /// not.
        /// </summary>
        public bool GetFormFieldIsReadOnly(int id, int pageIndex, int annotationIndex)
        {
            int flagsResponse = PdfiumInterop.GetFormFieldFlags(id, pageIndex, annotationIndex);
            if (flagsResponse < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving flags for annotation " + annotationIndex + " on page " + pageIndex + " in document " + id);

            bool resv = (flagsResponse & ReadOnlyFieldFlag) != 0;
            return resv;
        }

        /// <summary>
        /// A zero-length value returns an empty string without touching the pointer, so FreeBytes
        /// runs only when a string was actually read.
        /// </summary>
        public string GetFormFieldValue(int id, int pageIndex, int annotationIndex)
        {
            IntPtr valuePointer;
            int length = PdfiumInterop.GetFormFieldValue(id, pageIndex, annotationIndex, out valuePointer);
            string value = "";
            if (length < 0)
            {
                RetrieveNativeErrorAndThrow("Error while retrieving value for form field " + annotationIndex + " on page " + pageIndex + " in document " + id);
            }
            else if (length > 0)
            {
                value = StringMarshaler.PointerToString(valuePointer, length);
                PdfiumInterop.FreeBytes(valuePointer, 1);
            }
            return value;
        }

        /// <summary>
        /// Same length handling as GetFormFieldValue: negative throws, zero gives an empty string,
        /// positive reads and frees the native buffer.
        /// </summary>
        public string GetMetadata(int id, string name)
        {
            IntPtr valuePointer;
            int length = PdfiumInterop.GetMetadataProperty(id, name, out valuePointer);
            string value = "";
            if (length < 0)
            {
                RetrieveNativeErrorAndThrow("Error while retrieving value of metadata property " + name + " in document " + id);
            }
            else if (length > 0)
            {
                value = StringMarshaler.PointerToString(valuePointer, length);
                PdfiumInterop.FreeBytes(valuePointer, 1);
            }
            return value;
        }

        public int GetPageCount(int id)
        {
            int response = PdfiumInterop.GetPageCount(id);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving page count of document " + id);
            return response;
        }

        /// <summary>
        /// Pages are joined with a separator and the whole result is trimmed; a null selection
        /// means every page.
        /// </summary>
        public string GetPageText(int id, IEnumerable<int> pages)
        {
            if (pages == null)
            {
                // select every page:
                int pageCount = PdfiumInterop.GetPageCount(id);
                if (pageCount < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + id);
                pages = System.Linq.Enumerable.Range(0, pageCount);
            }

            string resv = "";
            // Four newlines mark page boundaries; each page's text is trimmed first, so only this
            // separator stands between pages.
            string pageTextSeparator = "\n\n\n\n";
            int pagesRead = 0;
            foreach (int page in pages)
            {
                // The length is only used to detect an error for the page; the text itself comes
                // from the following call.
                int lengthResponse = PdfiumInterop.GetPageTextLength(id, page);
                if (lengthResponse < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving text length for page " + page + " in document " + id);

                IntPtr textPointer = IntPtr.Zero;
                int textLength = PdfiumInterop.GetPageText(id, page, out textPointer);
                string pageText = "";
                if (textLength < 0)
                {
                    RetrieveNativeErrorAndThrow("Error while retrieving text for page " + page + " in document " + id);
                }
                else if (textLength > 0)
                {
                    pageText = StringMarshaler.PointerToString(textPointer, textLength);
                    PdfiumInterop.FreeBytes(textPointer, 1);
                }

                // The post-increment adds the separator before every page except the first, so
                // empty pages still contribute a separator; the final Trim then removes any
                // leading or trailing blank run.
                if (pagesRead++ > 0)
                    resv += pageTextSeparator;
                resv += pageText.Trim();
            }

            return resv.Trim();
        }

        /// <summary>
        /// Returns each image's bytes as the native side encodes them for the chosen format, page
        /// by page and in image order within a page.
        /// </summary>
        public List<byte[]> GetRawPageImages(int id, IEnumerable<int> pages, ImageExtractionFormat options)
        {
            List<byte[]> resv = new List<byte[]>();
            foreach (var page in pages)
            {
                // some PDFs may have more than one image per page:
                int imageCount = PdfiumInterop.GetPageImageCount(id, page);

                // The image count is not error-checked; a negative count simply skips the page.
                for (int i = 0; i < imageCount; i++)
                {
                    IntPtr imagePointer = IntPtr.Zero;
                    int length = PdfiumInterop.GetPageImage(id, page, i, (int)options, out imagePointer);

                    // RetrieveNativeErrorAndThrow never returns normally, so this try always lands
                    // in the catch, where the message decides whether to skip or rethrow.
                    if (length < 1)
                    {
                        // image reading error
                        try
                        {
                            RetrieveNativeErrorAndThrow("Error while retrieving image " + i + " on page " + page + " in document " + id);
                        }
                        catch (Exception ex)
                        {
                            string errorStartsWith = "unsupported bpp value";
                            string error = ex.Message;
                            // Images whose error text contains this phrase, in any case, are
                            // skipped with a warning; any other extraction error is rethrown and
                            // ends the whole call.
                            if (error.ToLower().Contains(errorStartsWith))
                            {
                                Logger.Log("Warning! Skipping extraction of unsupported image " + i + " on page " + page + " in document " + id, ConsoleColor.DarkYellow);
                                // Continues the inner loop, moving to the next image on the same
                                // page.
                                continue;
                            }
                            throw ex;
                        }
                    }
                    byte[] image = new byte[length];
                    Marshal.Copy(imagePointer, image, 0, length);
                    PdfiumInterop.FreeBytes(imagePointer, 1);
                    // Cleared so the next pass starts from a null pointer.
                    imagePointer = IntPtr.Zero;
                    resv.Add(image);
                }
            }
            return resv;
        }

        /// <summary>
        /// Decodes each extracted image with ImageSharp; unlike GetRawPageImages, every extraction
        /// failure is logged and skipped instead of rethrown.
        /// </summary>
        public List<Image> GetPageImages(int id, IEnumerable<int> pages, ImageExtractionFormat options)
        {
            List<Image> resv = new List<Image>();

            foreach (var page in pages)
            {
                int imageCount = PdfiumInterop.GetPageImageCount(id, page);

                for (int i = 0; i < imageCount; i++)
                {
                    IntPtr imagePointer;
                    int length = PdfiumInterop.GetPageImage(id, page, i, (int)options, out imagePointer);

                    if (length < 1)
                    {
                        // image reading error
                        try
                        {
                            RetrieveNativeErrorAndThrow("Error while retrieving image " + i + " on page " + page + " in document " + id);
                        }
                        catch (Exception ex)
                        {
                            string errorStartsWith = "unsupported bpp value";
                            string error = ex.Message;
                            if (error.ToLower().Contains(errorStartsWith))
                            {
                                Logger.Log("Warning! Skipping extraction of unsupported image " + i + " on page " + page + " in document " + id, ConsoleColor.DarkYellow);
                                continue;
                            }
                            // Any other error is also logged and skipped, so one bad image never
                            // aborts the page or the call.
                            Logger.Log("Warning! Error while extracting image " + i + " on page " + page + " in document " + id + ": '" + ex.Message + "'", ex, ConsoleColor.DarkRed);
                            continue;
                        }
                    }
                    byte[] raw = new byte[length];
                    Marshal.Copy(imagePointer, raw, 0, length);
                    PdfiumInterop.FreeBytes(imagePointer, 1);

                    using (var stream = new System.IO.MemoryStream(raw))
                    {
                        // Image.Load detects the encoding from the bytes; a decode failure here is
                        // not caught and does end the call.
                        Image image = SixLabors.ImageSharp.Image.Load(stream);
                        resv.Add(image);
                    }
                }
            }

            return resv;
        }

        /// <summary>
        /// The native result is cast directly to the enum with no error check.
        /// </summary>
        public PageRotationOption GetPageRotation(int id, int pageIndex)
        {
            return (PageRotationOption)PdfiumInterop.GetPageRotation(id, pageIndex);
        }

        /// <summary>
        /// Builds one entry per page using the page count read once at the start.
        /// </summary>
        public List<PdfPageInfo> GetPageInfo(int id)
        {
            List<PdfPageInfo> resv = new List<PdfPageInfo>();
            for (int page = GetPageCount(id), i = 0; i < page; i++)
            {
                double width = 0, height = 0, maxWidth = 0, maxHeight = 0;
                int success = PdfiumInterop.GetPageBounds(id, i, ref width, ref height, ref maxWidth, ref maxHeight);
                if (success < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving bounds for page " + i + " of document " + id);
                var rotation = GetPageRotation(id, i);
                // Width is the absolute difference of the second and first bound values and height
                // that of the third and fourth, so the order the native side reports them in does
                // not change the sign.
                double actualWidth = Math.Abs(height - width);
                double actualHeight = Math.Abs(maxWidth - maxHeight);
                PdfPageInfo info = new PdfPageInfo(actualWidth, actualHeight, rotation);
                resv.Add(info);
            }
            return resv;
        }

        /// <summary>
        /// Native results are written to locals first and copied to the out parameters only after
        /// the error check.
        /// </summary>
        public void GetPaperSizePreset(string name, out double widthOut, out double heightOut)
        {
            double width = 0, height = 0;
            int response = PdfiumInterop.GetPaperSizePreset(name, ref width, ref height);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving paper size for present named '" + name + "'");
            widthOut = width;
            heightOut = height;
        }

        /// <summary>
        /// The native permission value is cast directly to the flags enum with no error check.
        /// </summary>
        public PdfPermissions GetPermissions(int id)
        {
            return (PdfPermissions)PdfiumInterop.GetPermissions(id);
        }

        public void IncrementReference(int id)
        {
            int response = PdfiumInterop.IncrementReference(id);
            // A result below one counts as failure, matching CloseDocument's reference counting.
            if (response < 1)
                RetrieveNativeErrorAndThrow("Error while incrementing reference for document " + id);
        }

        public void InsertPdf(int destId, int srcId, int atIndex = 0)
        {
            int response = PdfiumInterop.InsertPdf(destId, srcId, atIndex);
            // A result below one is treated as failure.
            if (response < 1)
                RetrieveNativeErrorAndThrow("Error while inserting pages from one document " + srcId + " to document " + destId);
        }

        /// <summary>
        /// The ids are packed into one contiguous int array for the native merge, and the
        /// non-negative native result is returned as is.
        /// </summary>
        public int Merge(IEnumerable<int> pdfs)
        {
            int length = pdfs.Count();
            IntPtr idsPointer = Marshal.AllocHGlobal(sizeof(int) * length);
            Marshal.Copy(pdfs.ToArray(), 0, idsPointer, length);
            int response = PdfiumInterop.MergeDocuments(idsPointer, length);
            Marshal.FreeHGlobal(idsPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while merging documents");
            return response;
        }

        /// <summary>
        /// The stream is read to its end in 16 KiB chunks and the bytes are then opened through the
        /// byte-array overload, which has already thrown on a negative result.
        /// </summary>
        public int OpenDocument(System.IO.Stream stream, string password, string ownerPassword)
        {
            byte[] buf = new byte[16384];
            byte[] bytes = null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                int count;
                while ((count = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    ms.Write(buf, 0, count);
                }
                bytes = ms.ToArray();
            }

            var response = OpenDocument(bytes, password, ownerPassword);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while opening document from stream");
            return response;
        }

        /// <summary>
        /// The document bytes are copied into unmanaged memory for the duration of the native open
        /// and freed right after it, whatever the result.
        /// </summary>
        public int OpenDocument(byte[] data, string password, string ownerPassword)
        {
            IntPtr dataPointer = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, dataPointer, data.Length);
            string documentPassword = "";
            // An owner password takes precedence; the user password is sent only when the owner
            // password is blank, and an empty string is sent when both are blank.
            if (!string.IsNullOrWhiteSpace(ownerPassword))
                documentPassword = ownerPassword;
            else if (!string.IsNullOrWhiteSpace(password))
                documentPassword = password;

            int response = PdfiumInterop.OpenDocument(dataPointer, data.Length, documentPassword);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while opening document from bytes");
            return response;
        }

        /// <summary>
        /// The file is checked before reading so a missing path gives an argument error rather than
        /// an I/O exception.
        /// </summary>
        public int OpenDocument(string path, string password, string ownerPassword)
        {
            if (!System.IO.File.Exists(path))
                throw new ArgumentException("Invalid file path '" + path + "'");

            byte[] bytes = System.IO.File.ReadAllBytes(path);
            return OpenDocument(bytes, password, ownerPassword);
        }

        public bool RemoveCustomMetaData(int id, string name)
        {
            return false;
        }

        public void RemovePasswordsAndEncryption(int id)
        {
            int response = PdfiumInterop.RemoveDocumentSecurity(id);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while removing security from document " + id);
        }

        /// <summary>
        /// Converts each page's size from points to pixels at the given dpi, shrinks it to fit any
        /// pixel limits while keeping the aspect ratio, and renders it with the page's own
        /// rotation.
        /// </summary>
        public List<byte[]> RenderPageImages(int id, IEnumerable<int> pages, int? maxWidthPx, int? maxHeightPx, PdfRenderFlags flags, int dpi)
        {
            List<byte[]> resv = new List<byte[]>();
            int pageCount = PdfiumInterop.GetPageCount(id);
            // The dpi range is checked before the page-count error, so a bad dpi is reported
            // first.
            if (dpi < 10 || dpi > 2000)
                throw new ArgumentOutOfRangeException(nameof(dpi), dpi, "Invalid dpi (" + dpi + ") specified for rendering page images of document " + id + " (valid dpi range is 10 to 2000)");
            if (pageCount < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + id);
            if (pages == null)
                pages = Enumerable.Range(0, pageCount); // all pages;
            // Every requested page is validated against the count before any rendering, so a bad
            // index renders nothing.
            if (pages.Any(p => p < 0 || p >= pageCount))
                throw new ArgumentOutOfRangeException(nameof(pages), "Invalid page number specified when rendering page images");

            // PDF user-space units are 1/72 inch, so points times this factor times dpi gives
            // pixels.
            double unitsToInches = 1.0f / 72.0f;

            // get the rendered image dimensions (using the provided resolution):
            // Width = Right - Left Height = Top - Bottom
            foreach (var page in pages)
            {
                double width = 0, height = 0, maxWidth = 0, maxHeight = 0;
                int success = PdfiumInterop.GetPageBounds(id, page, ref width, ref height, ref maxWidth, ref maxHeight);
                if (success < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving bounds for page " + page + " in document " + id);

                // E.g. a page 612 by 792 points at 150 dpi gives 612/72*150 = 1275 by 792/72*150 =
                // 1650 pixels.
                double actualWidthPx = (height - width) * unitsToInches * dpi;
                double actualHeightPx = (maxWidth - maxHeight) * unitsToInches * dpi;

                // A limit only applies when set and smaller than the natural size; larger limits
                // leave the page at full size.
                bool clipWidth = maxWidthPx.HasValue && maxWidthPx.Value < actualWidthPx;
                bool clipHeight = maxHeightPx.HasValue && maxHeightPx.Value < actualHeightPx;
                double aspect = actualWidthPx / actualHeightPx;

                // calculate actual image resolution we will use:
                double desiredImageWidth = actualWidthPx;
                double desiredImageHeight = actualHeightPx;
                if (clipWidth)
                {
                    if (clipHeight)
                    {
                        // With both limits exceeded the taller side decides: for a
                        // taller-than-wide page the height is pinned to maxHeightPx and the width
                        // follows from the aspect ratio.
                        bool clipFromWidth = actualHeightPx > actualWidthPx;
                        if (clipFromWidth)
                        {
                            // clip image width;
                            desiredImageHeight = maxHeightPx.Value;
                            desiredImageWidth = aspect * maxHeightPx.Value;
                        }
                        else
                        {
                            // clip image height:
                            desiredImageWidth = maxWidthPx.Value;
                            // E.g. 1650 by 1275 with maxWidthPx 800 gives aspect 1.294 and height
                            // 800/1.294, about 618.
                            desiredImageHeight = maxWidthPx.Value / aspect;
                        }
                    }
                    else
                    {
                        // just clip width:
                        desiredImageWidth = maxWidthPx.Value;
                        // E.g. 1275 by 1650 with only maxWidthPx 800 gives aspect 0.773 and height
                        // 800/0.773, about 1035.
                        desiredImageHeight = maxWidthPx.Value / aspect;
                    }
                }
                else if (clipHeight)
                {
                    // just clip height:
                    desiredImageHeight = maxHeightPx.Value;
                    // E.g. 1275 by 1650 with only maxHeightPx 1000 gives width 0.773*1000, about
                    // 773.
                    desiredImageWidth = aspect * maxHeightPx.Value;
                }

                var rotation = GetPageRotation(id, page);

                IntPtr bitmapMemory = IntPtr.Zero;
                // Dimensions are truncated to whole pixels by the int casts, e.g. 1035.3 becomes
                // 1035.
                int memorySize = PdfiumInterop.RenderPageBitmap(id, page, (int)desiredImageWidth, (int)desiredImageHeight, (int)rotation, (int)flags, out bitmapMemory);
                if (memorySize < 0)
                    RetrieveNativeErrorAndThrow("Error while rendering bitmap for page " + page + " in document " + id);
                byte[] bytes = new byte[memorySize];
                Marshal.Copy(bitmapMemory, bytes, 0, memorySize);
                PdfiumInterop.FreeBytes(bitmapMemory, 1);

                resv.Add(bytes);
            }
            return resv;
        }

        /// <summary>
        /// The ASCII check works because UTF-8 encodes every non-ASCII character in two or more
        /// bytes, e.g. "Café" has 4 characters but 5 bytes and is rejected.
        /// </summary>
        public void SetMetadata(int id, string name, string value)
        {
            if (System.Text.Encoding.UTF8.GetByteCount(name) != name.Length)
                throw new Exception("Invalid metadata key '" + name + "': metadata keys can only contain ASCII characters");
            int response = PdfiumInterop.SetMetadataProperty(id, name, value);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting metadata property '" + name + "' to '" + value + "' in document " + id);
        }

        /// <summary>
        /// All indexes are checked before any page is rotated, so an invalid index leaves every
        /// page unchanged.
        /// </summary>
        public void SetPageRotation(int id, IEnumerable<int> pages, PageRotationOption rotation)
        {
            int pageCount = PdfiumInterop.GetPageCount(id);
            if (pageCount < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + id);
            if (pages == null)
                pages = Enumerable.Range(0, pageCount); // all pages;
            if (pages.Any(p => p < 0 || p >= pageCount))
                throw new ArgumentOutOfRangeException(nameof(pages), "Invalid page number for setting page rotation");

            foreach (var page in pages)
            {
                int response = PdfiumInterop.SetPageRotation(id, page, (int)rotation);
                if (response < 0)
                    RetrieveNativeErrorAndThrow("Error while setting rotation for page " + page + " in document " + id);
            }
        }

        /// <summary>
        /// Removes the selected pages one by one, adjusting later indexes as earlier pages
        /// disappear, and returns the native count after the last removal.
        /// </summary>
        public int RemovePages(int id, IEnumerable<int> pagesIn)
        {
            int pageCount = PdfiumInterop.GetPageCount(id);
            if (pageCount < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving page count for document " + id);
            if (pagesIn == null)
                pagesIn = Enumerable.Range(0, pageCount); // all pages;
            if (pagesIn.Any(p => p < 0 || p >= pageCount))
                throw new ArgumentOutOfRangeException(nameof(pagesIn), "Invalid page number for removing pages");

            int refCount = GetPageCount(id);

            // ensure number of pages remaining is sufficient
            List<int> pages = pagesIn.Distinct().ToList(); // ensure no duplicate page numbers
            // Duplicates are dropped and the list sorted ascending, which the index adjustment
            // below relies on.
            pages.Sort(); // ensure its sorted
            // At least one page has to remain, so removing as many pages as the document holds is
            // rejected.
            if (pages.Count >= refCount)
                throw new Exception(
                    "Invalid number of pages for removal (" + pages.Count + ") from document " + id + " with " + refCount + " total pages");

            // ensure page numbers are valid:
            for (int i = 0; i < pages.Count; i++)
            {
                int page = pages[i];
                if (page < 0 || page >= refCount)
                    throw new Exception("Invalid page index " + page + " for page removal from document " + id + " with " + refCount + " total pages");
            }

            // account for the decreasing page numbers on file each time a page is removed
            for (int i = 0; i < pages.Count; i++)
            {
                // Each removal shifts every later page down by one, so later targets are
                // decremented, e.g. [2, 5, 7] becomes [2, 4, 5], which removes the same original
                // pages in sequence.
                for (int j = i + 1; j < pages.Count; j++)
                {
                    if (pages[j] >= pages[i])
                        pages[j] -= 1;
                }
            }

            for (int i = 0; i < pages.Count; i++)
            {
                int page = pages[i];
                // remove page:
                refCount = PdfiumInterop.RemovePage(id, page);
                if (refCount < 0)
                    RetrieveNativeErrorAndThrow("Error while removing page " + page + " from document " + id);
            }
            Logger.Log("Successfully removed " + pages.Count + " pages; " + refCount + " remaining", ConsoleColor.DarkYellow);
            return refCount;
        }

        public void RemoveSignatures(int id)
        {
            int response = PdfiumInterop.RemoveSignatures(id);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while removing signatures in document " + id);
        }

        /// <summary>
        /// Returns the field name the native side reports after the rename.
        /// </summary>
        public string RenameFormField(int id, string currentFieldName, string newFieldName)
        {
            IntPtr namePointer;
            int length = PdfiumInterop.RenameFormField(id, currentFieldName, newFieldName, out namePointer);
            if (length < 0)
                RetrieveNativeErrorAndThrow("Error while renaming form field '" + currentFieldName + "' to '" + newFieldName + "' in document " + id);
            string name = StringMarshaler.PointerToString(namePointer, length);
            PdfiumInterop.FreeBytes(namePointer, 1);
            return name;
        }

        public void RemoveAttachment(int id, int index)
        {
            int response = PdfiumInterop.RemoveAttachment(id, index);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while removing attachment " + index);
        }

        public void ReplaceText(int id, int pageIndex, string oldText, string newText)
        {
            int response = PdfiumInterop.ReplaceText(id, pageIndex, oldText, newText);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while replacing text '" + oldText + "' in document " + id);
        }

        public void ResizePage(int id, int pageIndex, double width, double height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("Invalid width (" + width + ") and/or height (" + height + ") for resizing a page");

            int response = PdfiumInterop.ResizePage(id, pageIndex, width, height);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while resizing page " + pageIndex + " in document " + id + " to " + width + "x" + height);
        }

        /// <summary>
        /// Returns the same index that was passed in once the data has been set.
        /// </summary>
        public int SetAttachmentData(int id, int index, byte[] bytes)
        {
            IntPtr dataPointer = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, dataPointer, bytes.Length);
            int response = PdfiumInterop.SetAttachmentData(id, index, dataPointer, bytes.Length);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting " + bytes.Length + " bytes to attachment " + index);
            return index;
        }

        /// <summary>
        /// The name is used only in the error message; the attachment is addressed by
        /// indexInPdfium.
        /// </summary>
        public void SetAttachmentData(int id, string name, byte[] bytes, int indexInPdfium)
        {
            IntPtr dataPointer = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, dataPointer, bytes.Length);
            int response = PdfiumInterop.SetAttachmentData(id, indexInPdfium, dataPointer, bytes.Length);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting " + bytes.Length + " bytes to attachment " + indexInPdfium + " ('" + name + "')");
        }

        public void SetFormFieldValue(int id, int pageIndex, int annotationIndex, string value)
        {
            int response = PdfiumInterop.SetFormFieldValue(id, pageIndex, annotationIndex, value);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting form field " + annotationIndex + " value to '" + value + "' on page " + pageIndex + " in document " + id);
        }

        /// <summary>
        /// Reads the current flags and changes only the read-only bit, e.g. flags 6 become 7 when
        /// set and flags 7 become 6 when cleared.
        /// </summary>
        public void SetFormFieldIsReadOnly(int id, int pageIndex, int annotationIndex, bool value)
        {
            int flagsResponse = PdfiumInterop.GetFormFieldFlags(id, pageIndex, annotationIndex);
            if (flagsResponse < 0)
                RetrieveNativeErrorAndThrow("Error while retrieving flags for annotation " + annotationIndex + " on page " + pageIndex + " in document " + id);
            int newFlagsResponse = flagsResponse;
            if (value)
                newFlagsResponse |= ReadOnlyFieldFlag;
            else
                newFlagsResponse &= ~ReadOnlyFieldFlag;

            int response = PdfiumInterop.SetFormFieldFlags(id, pageIndex, annotationIndex, newFlagsResponse);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting flags for annotation " + annotationIndex + " on page " + pageIndex + " to " + newFlagsResponse + " in document " + id);
        }

        /// <summary>
        /// Blank passwords are sent as empty strings; the native call takes the user password
        /// before the owner password, the reverse of this method's parameters.
        /// </summary>
        public int SetPermissions(int id, PdfPermissions permissions, string ownerPassword, string userPassword)
        {
            if (string.IsNullOrWhiteSpace(ownerPassword))
                ownerPassword = "";
            if (string.IsNullOrWhiteSpace(userPassword))
                userPassword = "";
            int response = PdfiumInterop.SetPermissionsAndPasswords(id, (int)permissions, userPassword, ownerPassword);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while setting permissions and passwords for document " + id);
            return response;
        }

        /// <summary>
        /// Tiles the bitmap over every page in a grid three columns wide and draws all tiles of all
        /// pages in one native call.
        /// </summary>
        public void StampBackgroundWatermark(int id, AnyBitmap bitmap)
        {
            AnyBitmap image = bitmap;
            IntPtr dataPointer = Scan0((Image<Rgba32>)image); // 32 bit BGRA format
            int stride = Math.Abs(Stride((Image)image));
            int size = stride * image.Height;

            int pageCount = PdfiumInterop.GetPageCount(id);
            // The aspect here is height over width, so tile height equals tile width times this
            // value.
            double aspect = (double)image.Height / (double)image.Width;
            List<int> pages = new List<int>();
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            List<double> pageWidthsRendered = new List<double>();
            List<double> pageHeightsRendered = new List<double>();

            for (int i = 0; i < pageCount; i++)
            {
                double width = 0, height = 0, maxWidth = 0, maxHeight = 0;
                int success = PdfiumInterop.GetPageBounds(id, i, ref width, ref height, ref maxWidth, ref maxHeight);
                if (success < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving bounds for page " + i);
                double actualWidth = Math.Abs(height - width);
                double actualHeight = Math.Abs(maxWidth - maxHeight);

                // E.g. a 612 by 792 point page and a 200 by 100 image give tiles 204 wide and 102
                // high, and round(792/102) = 8 rows, so 24 tiles on that page.
                double desiredImageWidth = actualWidth / 3;
                double desiredImageHeight = desiredImageWidth * aspect;
                const int numColumns = 3;
                int numRows = (int)Math.Round(actualHeight / desiredImageHeight, MidpointRounding.AwayFromZero);
                for (int j = 0; j < numColumns; j++)
                {
                    for (int k = 0; k < numRows; k++)
                    {
                        double x = j * desiredImageWidth;
                        // Rows are laid out downward from the third bound value, each tile one
                        // tile height lower than the one before.
                        double y = maxWidth - (desiredImageHeight * (k + 1));
                        pages.Add(i);
                        xs.Add(x);
                        ys.Add(y);
                        pageWidthsRendered.Add(desiredImageWidth);
                        pageHeightsRendered.Add(desiredImageHeight);
                    }
                }
            }

            IntPtr pagesPointer = CopyToUnmanaged(pages);
            IntPtr xsPointer = CopyToUnmanaged(xs);
            IntPtr ysPointer = CopyToUnmanaged(ys);
            IntPtr widthsPointer = CopyToUnmanaged(pageWidthsRendered);
            IntPtr heightsPointer = CopyToUnmanaged(pageHeightsRendered);

            // The sample count is fixed at 4, matching the BGRA buffer produced by Scan0.
            int response = PdfiumInterop.DrawImages(id, pageWidthsRendered.Count, pagesPointer, dataPointer, size, xsPointer, ysPointer, image.Width, image.Height, widthsPointer, heightsPointer, 4);

            // All unmanaged arrays and the pixel buffer are freed before the error check.
            Marshal.FreeHGlobal(pagesPointer);
            Marshal.FreeHGlobal(xsPointer);
            Marshal.FreeHGlobal(ysPointer);
            Marshal.FreeHGlobal(widthsPointer);
            Marshal.FreeHGlobal(heightsPointer);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while stamping background watermarks");
        }

        /// <summary>
        /// Places the bitmap centered along the bottom of each page at 60% of the page width and
        /// covers it with a link annotation to the given URL.
        /// </summary>
        public void StampFooterWatermark(int id, AnyBitmap bitmap, string licensingUrl)
        {
            Image<Rgba32> image = (Image<Rgba32>)bitmap;
            IntPtr dataPointer = Scan0(image); // 32 bit BGRA format
            int stride = Math.Abs(Stride(image));
            int size = stride * image.Height;

            double aspect = (double)image.Height / (double)image.Width;
            List<int> pages = new List<int>();
            List<double> xs = new List<double>();
            List<double> ys = new List<double>();
            List<double> pageWidthsRendered = new List<double>();
            List<double> pageHeightsRendered = new List<double>();

            int pageCount = PdfiumInterop.GetPageCount(id);
            for (int i = 0; i < pageCount; i++)
            {
                double width = 0, height = 0, maxWidth = 0, maxHeight = 0;
                int success = PdfiumInterop.GetPageBounds(id, i, ref width, ref height, ref maxWidth, ref maxHeight);
                if (success < 0)
                    RetrieveNativeErrorAndThrow("Error while retrieving bounds for page " + i);

                double actualPageWidth = Math.Abs(height - width);

                // place image centered at the bottom of the page, at 60% of the page width:
                double proportionalWidth = actualPageWidth * 0.6;
                double proportionalHeight = proportionalWidth * aspect;
                // E.g. a 612-point page gives a width of 367.2 and x = 306 - 183.6 = 122.4.
                double x = actualPageWidth / 2 - proportionalWidth / 2;
                double y = 0;
                pages.Add(i);
                xs.Add(x);
                ys.Add(y);
                pageWidthsRendered.Add(proportionalWidth);
                pageHeightsRendered.Add(proportionalHeight);

                // add link annotations for the PDF viewer user to click to get a license
                string annotName = "IronPdfLinkPage" + i;
                // The annotation rectangle is truncated to whole units by the int casts, e.g. x
                // 122.4 becomes 122, and a failure here throws before any image is drawn.
                AddLinkAnnotation(id, annotName, licensingUrl, i, (int)x, (int)y, (int)proportionalWidth, (int)proportionalHeight);
            }

            IntPtr pagesPointer = CopyToUnmanaged(pages);
            IntPtr xsPointer = CopyToUnmanaged(xs);
            IntPtr ysPointer = CopyToUnmanaged(ys);
            IntPtr widthsPointer = CopyToUnmanaged(pageWidthsRendered);
            IntPtr heightsPointer = CopyToUnmanaged(pageHeightsRendered);

            int response = PdfiumInterop.DrawImages(id, pageWidthsRendered.Count, pagesPointer, dataPointer, size, xsPointer, ysPointer, image.Width, image.Height, widthsPointer, heightsPointer, 4);

            Marshal.FreeHGlobal(pagesPointer);
            Marshal.FreeHGlobal(xsPointer);
            Marshal.FreeHGlobal(ysPointer);
            Marshal.FreeHGlobal(widthsPointer);
            Marshal.FreeHGlobal(heightsPointer);
            Marshal.FreeHGlobal(dataPointer);
            if (response < 0)
                RetrieveNativeErrorAndThrow("Error while stamping footer watermarks");
        }

        /// <summary>
        /// The caller owns the returned block and must free it with Marshal.FreeHGlobal.
        /// </summary>
        private static IntPtr CopyToUnmanaged(List<int> values)
        {
            IntPtr pointer = Marshal.AllocHGlobal(values.Count * sizeof(int));
            Marshal.Copy(values.ToArray(), 0, pointer, values.Count);
            return pointer;
        }

        private static IntPtr CopyToUnmanaged(List<double> values)
        {
            IntPtr pointer = Marshal.AllocHGlobal(values.Count * sizeof(double));
            Marshal.Copy(values.ToArray(), 0, pointer, values.Count);
            return pointer;
        }

        /// <summary>
        /// Copies the image's pixels, swaps red and blue, and returns a new unmanaged block the
        /// caller must free with Marshal.FreeHGlobal.
        /// </summary>
        private static IntPtr Scan0(Image<Rgba32> image)
        {
            // Rgba32 is 4 bytes, so the buffer holds width * height * 4 bytes with rows packed
            // back to back.
            byte[] pixelData = new byte[image.Width * image.Height * Unsafe.SizeOf<Rgba32>()];
            image.CopyPixelDataTo(pixelData);
            ConvertRGBAtoBGRA(pixelData, image.Width, image.Height, 4);
            IntPtr dataPointer = Marshal.AllocHGlobal(pixelData.Length);
            Marshal.Copy(pixelData, 0, dataPointer, pixelData.Length);
            return dataPointer;
        }

        private static void ConvertRGBAtoBGRA(byte[] data, int width, int height, int samplesPerPixel = 4)
        {
            // The row length is derived from the buffer size, which with the packed buffer from
            // Scan0 equals width * 4.
            int rowLength = data.Length / height;
            for (int row = 0; row < height; row++)
            {
                int rowStart = rowLength * row;
                int rowEnd = rowStart + width * samplesPerPixel;
                for (int i = rowStart; i < rowEnd; i += samplesPerPixel)
                {
                    // swap the red and blue channels:
                    byte red = data[i];
                    // Swapping bytes 0 and 2 of each pixel turns R,G,B,A into B,G,R,A in place;
                    // green and alpha stay where they are.
                    data[i] = data[i + 2];
                    data[i + 2] = red;
                }
            }
        }

        private static int Stride(Image image)
        {
            // Rounds each row up to a whole number of 32-bit words; for 32-bit pixels that is
            // exactly 4 bytes per pixel.
            return 4 * ((image.Width * image.PixelType.BitsPerPixel + 31) / 32);
        }

        /// <summary>
        /// Always ends by throwing, so callers can treat a call to it as the end of their method on
        /// the failure path.
        /// </summary>
        private static void RetrieveNativeErrorAndThrow(string errorMessage)
        {
            string nativeError = null;
            try
            {
                // The native error text is read into a buffer of at most 300 characters.
                StringBuilder builder = new StringBuilder(300);
                PdfiumInterop.GetError(builder, 300);
                nativeError = builder.ToString().Trim();
            }
            catch (Exception ex)
            {
                // A failure to read the native error is only logged, so the original failure still
                // throws below with a generic message.
                Logger.Log("Error while retrieving native exception from Pdfium", ex, ConsoleColor.DarkRed);
            }
            if (string.IsNullOrWhiteSpace(nativeError))
                nativeError = "Unknown native error";
            string message = ExceptionMessageBuilder.Build(errorMessage + ": '" + nativeError + "'", "https://docs.example/article/native-exception", "IRONPDF-NATIVE-EXECPTION", null);
            throw new IronSoftware.Exceptions.IronSoftwareNativeException(message);
        }

        /// <summary>
        /// Exceptions are swallowed because this runs as a callback from native code, where a
        /// managed exception must not escape.
        /// </summary>
        private static void OnLog(string text)
        {
            try
            {
                Logger.Log(text, ConsoleColor.DarkYellow);
            }
            catch
            {
            }
        }
    }
}
