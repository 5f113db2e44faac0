using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

using Newtonsoft.Json;

using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;
using Fusion.Inscribe.Scanning.Console.Properties;
using Fusion.Inscribe.Printing.Model;

#if DRABERELCODE
using DrabeRelCode;
#endif

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : XtraForm
    {
#if DRABERELCODE
        /// <summary>
        /// Sorts scanned images into documents. An image whose barcode has text starts a new
        /// document with that text. An image without barcode text joins the current document while
        /// documentHelper.HistoryId has a value, and otherwise starts a new document with empty
        /// text.
        /// </summary>
        private void _imageUploadThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // When the list is null or empty, e.Result is left unset and nothing is cleared.
                if (_scannedImages != null && _scannedImages.Count() > 0)
                {
                    foreach (var image in _scannedImages)
                    {
                        BarcodeResults barcodeResults = ParseBarcodeDataFromImage(image);

                        if (barcodeResults != null && barcodeResults.Count > 0)
                        {
                            int i = 0;
                            // Results read from one image go through this loop until one with text
                            // is found, and the image is added once. The counter
                            // i numbers the barcodes within the image, not the images.
                            foreach (var barcodeResult in barcodeResults)
                            {
                                i++;

                                if (!string.IsNullOrEmpty(barcodeResult.Text))
                                {
                                    LogDebug(string.Format(" Barcode text found on image number - {0}", i));
                                    AddNewFirstPage(image, barcodeResult.Text);
                                    LogDebug("Document first page added to hisotry");
                                    break;
                                }
                                else if (i < barcodeResults.Count)
                                {
                                    continue;
                                }
                                else if (documentHelper.HistoryId.HasValue)
                                {
                                    LogDebug(string.Format(" Barcode text not found on image number - {0}", +i));
                                    documentHelper.AddPageToDocument(image);
                                    LogDebug(string.Format(" Adding page to document for image number - {0}", i));
                                }
                                else
                                {
                                    LogDebug(string.Format(" No barcode on page adding first page to document for image number - {0}", i));
                                    AddNewFirstPage(image, string.Empty);
                                }
                            }
                        }
                        else
                        {
                            // No barcode result at all, or a null result from a read error, is
                            // handled like a page without barcode text.
                            if (documentHelper.HistoryId.HasValue)
                            {
                                documentHelper.AddPageToDocument(image);
                            }
                            else
                            {
                                AddNewFirstPage(image, string.Empty);
                            }
                        }
                    }

                    // The list is cleared only after every image has been handled. If one throws,
                    // the remaining images stay in the list.
                    _scannedImages.Clear();
                    e.Result = "Scanned";
                }
            }
            catch (Exception ex)
            {
                // On failure the message goes back through e.Result, and e.Cancel marks the run as
                // not completed.
                e.Result = ex.Message;
                e.Cancel = true;
            }
        }
#endif

        /// <summary>
        /// Resets the page viewer and ends the current document, so the next page scanned starts a
        /// new one.
        /// </summary>
        private void ClearImages()
        {
            // The flag stays set while the list and page selector are emptied, so EditValueChanged
            // handlers can skip these intermediate states. The finally block clears it even if a
            // Dispose throws.
            _suppressEditValueChanged = true;
            try
            {
                // The picture is detached before the images are disposed, so the control is never
                // left holding a disposed image.
                pictureEdit1.Image = null;
                foreach (Image image in images)
                {
                    image.Dispose();
                }
                images.Clear();
                barListItemPageNumber.Strings.Clear();
                barButtonNextPage.Enabled = false;
                barButtonPreviousPage.Enabled = false;
                _pageNumber = 0;
                // With HistoryId null, the upload worker's next page becomes a new first page.
                documentHelper.HistoryId = null;
            }
            finally
            {
                _suppressEditValueChanged = false;
            }
        }

        /// <summary>
        /// Fills the scanner list from the pipe client. Names starting with "WIA" are left out.
        /// Returns true even when no source is listed.
        /// </summary>
        private async Task<bool> GetSourceList()
        {
            try
            {
                barListScanner.Strings.Clear();
                var sources = await _twainPipeClient.GetDeviceList();
                foreach (var source in sources)
                {
                    if (!source.StartsWith("WIA"))
                    {
                        barListScanner.Strings.Add(source);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception has occurred getting a source list. Exception in GetSourceList method.");
                XtraMessageBox.Show("Failed to retrieve source list.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Turns raw scan streams into standalone bitmaps. Streams that fail to load are logged and
        /// skipped, so the result can hold fewer images than there are streams.
        /// </summary>
        private List<Image> ConvertStreamToImages(List<MemoryStream> imageStreams)
        {
            List<Image> scannedImages = new List<Image>();
            foreach (MemoryStream stream in imageStreams)
            {
                try
                {
                    // The stream may have been written to and left positioned at its end, so it is
                    // rewound before reading.
                    stream.Position = 0;

                    using (Image bitmap = Image.FromStream(stream))
                    {
                        // Landscape pages are turned a quarter turn so every page is stored
                        // portrait. For example, 3300x2550 becomes 2550x3300.
                        if (bitmap.Width > bitmap.Height)
                        {
                            bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        // The pixels are drawn onto a new bitmap that does not depend on the
                        // stream. The loaded image is disposed when the using block ends.
                        Bitmap clone = new Bitmap(bitmap.Width, bitmap.Height);
                        // The source DPI is copied, so the clone keeps the scan's physical size.
                        clone.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);

                        using (Graphics gr = Graphics.FromImage(clone))
                        {
                            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                            gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                            gr.DrawImage(bitmap, new Rectangle(0, 0, clone.Width, clone.Height));
                        }
                        scannedImages.Add(clone);
                    }

                }
                catch (ArgumentException x)
                {

                    LogDebug("Failed to create image: " + x.Message);
                }
            }

            return scannedImages;
        }

#if DRABERELCODE
        /// <summary>
        /// Reads barcodes according to ScanSettingType. "ALL" runs both the QR and the 1D pass,
        /// while "QR" or "1D" runs only that one. Any other value runs neither pass and returns
        /// null. Any error is logged and also returns null.
        /// </summary>
        private BarcodeResults GetBarcodeData(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }

            try
            {
                LogDebug("Starting processing scanned image ... ");

                // Both passes share one filter set: a binary threshold, then contrast raised by a
                // factor of 1.5.
                var filter = new ImageFilterCollection()
                {
                    new BinaryThresholdFilter(),
                     new ContrastFilter(1.5f)
                };

                // QR Code Scan Option
                var optionsQR = new BarcodeReaderOptions()
                {
                    Speed = ReadingSpeed.Balanced,
                    ExpectMultipleBarcodes = true,
                    ExpectBarcodeTypes = BarcodeEncoding.QRCode,
                    MaxParallelThreads = 4,
                    UseCode39ExtendedMode = true,
                    ImageFilters = filter
                };

                // 1D barcode options.
                var options1D = new BarcodeReaderOptions
                {
                    Speed = ReadingSpeed.Balanced,
                    ExpectMultipleBarcodes = true,
                    ExpectBarcodeTypes = BarcodeEncoding.AllOneDimensional,
                    Multithreaded = true,
                    MaxParallelThreads = 4,
                    UseCode39ExtendedMode = true,
                    ImageFilters = filter
                };

                // Images that are not already Bitmaps are copied into one, because
                // AnyBitmap.FromBitmap takes a Bitmap.
                var currentBitmap = image as Bitmap ?? new Bitmap(image);
                using (var outStream = IronSoftware.Drawing.AnyBitmap.FromBitmap(currentBitmap).ToStream())
                {
                    List<MemoryStream> imageStreams = new List<MemoryStream>() { outStream };
                    BarcodeResults barcodeResults = null;
                    BarcodeResults barcodeResults1D = null;
                    if (string.Equals(ScanSettingType, "ALL", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(ScanSettingType, "QR", StringComparison.OrdinalIgnoreCase))
                    {
                        barcodeResults = BarcodeReader.Read(imageStreams, optionsQR);
                    }
                    if (string.Equals(ScanSettingType, "ALL", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(ScanSettingType, "1D", StringComparison.OrdinalIgnoreCase))
                    {
                        barcodeResults1D = BarcodeReader.Read(imageStreams, options1D);
                    }

                    // When the QR pass did not run, the 1D result is returned on its own, and it
                    // may be null.
                    if (barcodeResults == null)
                    {
                        return barcodeResults1D;
                    }

                    if (barcodeResults1D != null && barcodeResults1D.Count > 0)
                    {
                        // 1D results are appended after the QR results. For example, 1 QR code and
                        // 2 1D codes give 3 results with the QR code first.
                        barcodeResults.AddRange(barcodeResults1D);
                    }

                    return barcodeResults;

                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred whilst reading barcode data in GetBarcodeData.");
                return null;
            }
        }
#endif

#if DRABERELCODE
        /// <summary>
        /// Wraps GetBarcodeData for the scan worker. A null image gives null. Any exception is
        /// logged, shown to the user, and also gives null.
        /// </summary>
        private BarcodeResults ParseBarcodeDataFromImage(Image image)
        {
            try
            {
                if (image != null)
                {
                    // A non-Bitmap image becomes null through the cast, and GetBarcodeData then
                    // throws ArgumentNullException, which the catch here reports.
                    return this.GetBarcodeData(image as Bitmap);
                }

                return null;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred whilst parsing barcode data from image. Exception in ParseBarcodeDataFromImage method.");
                _ = XtraMessageBox.Show("Scanner Issue - Processing barcode data.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
#endif

#if DRABERELCODE
        /// <summary>
        /// Shows the barcode texts of the displayed page, joined by commas. Nothing is shown when
        /// no barcode is read.
        /// </summary>
        private void barButtonBarcode_Item_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.pictureEdit1.Image != null)
            {
                var barcodeResults = this.GetBarcodeData(this.pictureEdit1.Image);
                if (barcodeResults != null && barcodeResults.Count > 0)
                {
                    var code = new BarCodeControl();
                    var barcodeResult = string.Join(",", barcodeResults.Select(c => c.Text));
                    code.SetBarcodeText(barcodeResult);
                    _ = XtraDialog.Show(code, "Barcode Result", MessageBoxButtons.OK);
                }
            }
        }
#endif

        /// <summary>
        /// Shows an upload progress dialog for the selected rows and closes it again. The close is
        /// marshalled to the dialog's thread when needed.
        /// </summary>
        private async Task ValidateDocumentsBeforeUploadAsync()
        {
            var _progressDialog = new UploadProgress();
            var selectedRows = grdViewMain.GetSelectedRows().ToList();
            var records = selectedRows.Select(a => grdViewMain.GetRow(a) as HistoryRecord).ToList();
            if (_progressDialog != null && !_progressDialog.IsDisposed)
            {
                _progressDialog.Show();
            }

            try
            {
            }
            finally
            {
                if (_progressDialog.InvokeRequired)
                {
                    _progressDialog.Invoke(new Action(() => _progressDialog.Close()));
                }
                else
                {
                    _progressDialog.Close();
                }
            }
        }

        /// <summary>
        /// Builds one PDF per selected history record and queues it on documentUploadHelper with
        /// status "Pending". The helper is cleared first, so only this run's documents are queued.
        /// </summary>
        private void _documentUploadThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string _base64Data = string.Empty;
            string _exportMethod = string.Empty;
            int foldersExported = 0;
            int pagesExported = 0;
            string x3Folder = string.Empty;

            UploadProgress _progressDialog = new UploadProgress();
            documentUploadHelper.Clear();

            try
            {
                using (var processor = new DevExpress.Pdf.PdfDocumentProcessor())
                {
                    List<HistoryRecord> records = new List<HistoryRecord>();
                    var rows = grdViewMain.GetSelectedRows().ToList();
                    foreach (int recordIndex in rows)
                    {
                        HistoryRecord record = grdViewMain.GetRow(recordIndex) as HistoryRecord;
                        records.Add(record);
                    }

                    foreach (HistoryRecord record in records)
                    {
                        List<DocumentRecord> documents = documentHelper.GetDocumentsForHistory(record.Id).Cast<DocumentRecord>().ToList();
                        Document newDocuemnt = new Document();
                        // A record counts as exported as soon as its pages are read, before its
                        // PDF is built.
                        foldersExported += 1;
                        foreach (DocumentRecord newDocumentPage in documents)
                        {
                            // A HEADER record carries the document metadata and starts a fresh PDF
                            // in the shared processor.
                            if (newDocumentPage.Type == DocumentRecordType.HEADER)
                            {
                                newDocuemnt.DocumentRef = newDocumentPage.DocumentReference;
                                newDocuemnt.DocumentType = newDocumentPage.DocumentType;
                                newDocuemnt.Folder = newDocumentPage.Folder;
                                newDocuemnt.TransactionType = newDocumentPage.TransactionType;
                                newDocuemnt.TransactionDate = newDocumentPage.TransactionDate;
                                newDocuemnt.Company = newDocumentPage.Company;
                                newDocuemnt.Customer = newDocumentPage.Customer;
                                newDocuemnt.Site = newDocumentPage.Site;
                                processor.CreateEmptyDocument();
                            }

                            //Check if document has more than one page
                            //Verify if the first page needs to be exported
                            pagesExported += 1;
                            if (documents.Count() > 1 && configHelper.GetConfig.IgnoreFirstPage)
                            {
                                if (pagesExported == 1)
                                {
                                    continue;
                                }
                            }

                            using (var graphics = processor.CreateGraphics())
                            {
                                // Every page is A4, and the image is stretched over the whole crop
                                // box whatever its own aspect ratio.
                                DevExpress.Pdf.PdfPage page = processor.AddNewPage(DevExpress.Pdf.PdfPaperSize.A4);
                                graphics.ConvertImagesToJpeg = true;
                                graphics.DrawImage(newDocumentPage.Image, new RectangleF(0, 0, (float)page.CropBox.Width, (float)page.CropBox.Height));
                                graphics.AddToPageBackground(page, DrawingDpi, DrawingDpi);
                            }
                        }

                        //Write the processor out to bytes as base64 data
                        using (var ms = new MemoryStream())
                        {
                            // The whole processor content is saved as base64 after each record.
                            processor.SaveDocument(ms);
                            _base64Data = System.Convert.ToBase64String(ms.ToArray());
                        }

                        //Build document that we need to create

                        var documentData = new DocumentUploadData()
                        {
                            HistoryRowID = record.Id,
                            Document = newDocuemnt,
                            Data = _base64Data,
                            MetaData = record.Metadata,
                            Folder = string.IsNullOrEmpty(newDocuemnt.Folder) ? configHelper.GetConfig.X3Folder : newDocuemnt.Folder,
                            Status = "Pending"
                        };
                        documentUploadHelper.AddDocument(documentData);
                    }
                }
            }

            catch (Exception ex)
            {
                LogError(ex, "Exception occured whilst uploading document. Exception in _documentUploadThread_DoWork method.");
                throw;
            }

            // The result is set only when every record was built, and the message is "Complete".
            e.Result = new DocumentWorkerThreadResponse() { DocumentsUploaded = foldersExported, PagesUploaded = pagesExported, Message = "Complete" };
        }

        /// <summary>
        /// Shows an error dialog or the upload form, then reloads the history and restores the
        /// focused row.
        /// </summary>
        private void _documentUploadThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //Process results from uploading
            UploadControl _control = new UploadControl();
            if (e.Error != null)
            {
                _control.SetPageText(string.Format("Error on upload ({0})", e.Error.Message));
                _ = XtraDialog.Show(_control, "Upload Error", MessageBoxButtons.OK);
            }
            else if (e.Cancelled)
            {
                // On the cancelled path e.Result is expected to be a ThreadError.
                ThreadError result = (ThreadError)e.Result;
                _control.SetPageText(string.Format("Error on upload ({0})", result.Message));
                _ = XtraDialog.Show(_control, "Upload Error", MessageBoxButtons.OK);
            }
            else
            {
                DocumentWorkerThreadResponse result = (DocumentWorkerThreadResponse)e.Result;
                DocumentUploadForm _documentUploadForm = new DocumentUploadForm(documentUploadHelper, configHelper, loggerHelper);
                _documentUploadForm.Focus();
                _documentUploadForm.BringToFront();
                // This is modal, so the history reload below waits until the upload form is
                // closed.
                _ = _documentUploadForm.ShowDialog();
            }

            //Refresh as some documents may now be complete
            int selectedRowNo = grdViewMain.FocusedRowHandle;
            var calendarDateRange = calendarControl1.SelectedRanges;
            LoadHistory(calendarDateRange.Start, calendarDateRange.End.AddDays(1));
            grdViewMain.FocusedRowHandle = selectedRowNo;
            Cursor = Cursors.Default;
            if (_uploadDocumentProgress != null && !_uploadDocumentProgress.IsDisposed)
            {
                _uploadDocumentProgress.Dispose();
            }
        }

        /// <summary>
        /// Lists the device's paper sizes and selects the saved one. When nothing matches or
        /// nothing is saved, position 0 is used and sent to the device.
        /// </summary>
        private async Task LoadPaperSize()
        {
            try
            {
                string paperSize = configHelper.GetConfig.PaperSize;
                barListItemPaperSize.Strings.Clear();

                var response = await _twainPipeClient.GetPaperSizes();
                int paperSizePosition = 0;
                foreach (string size in response)
                {
                    barListItemPaperSize.Strings.Add(size);
                    if (!string.IsNullOrEmpty(paperSize) && size.Equals(paperSize))
                    {
                        // IndexOf returns the first equal entry, so duplicates select their first
                        // occurrence.
                        paperSizePosition = barListItemPaperSize.Strings.IndexOf(size);
                    }
                }

                barListItemPaperSize.ItemIndex = paperSizePosition;
                await _twainPipeClient.SetPaperSizes(paperSizePosition);

                // The chosen size is stored only when no size was saved before, so a saved size
                // that is missing from the list stays saved.
                if (string.IsNullOrEmpty(paperSize) && response.Count > 0)
                {
                    configHelper.SetScannerSettings(ScannerSettingType.PaperSize, response[paperSizePosition]);
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred. Loading paper size. Exception in LoadPaperSize method.");
                XtraMessageBox.Show("Scanner Issue - Loading paper size", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadDuplex()
        {

        }

        /// <summary>
        /// Lists numeric resolutions up to 600 and selects the saved one, otherwise the first.
        /// </summary>
        private async Task LoadDPI()
        {
            try
            {
                string dpi = configHelper.GetConfig.DPI;
                barListItemDPI.Strings.Clear();

                var response = await _twainPipeClient.GetDPISettings();
                int dpiPosition = 0;
                foreach (string resolution in response)
                {
                    if (int.TryParse(resolution, out int dpiValue))
                    {
                        // Entries above 600 and non-numeric entries are dropped. dpiPosition
                        // therefore indexes the filtered list, not the device's list.
                        if (dpiValue > 600)
                            continue;
                        else
                        {
                            barListItemDPI.Strings.Add(resolution);
                            if (!string.IsNullOrEmpty(dpi) && resolution.Equals(dpi))
                            {
                                dpiPosition = barListItemDPI.Strings.IndexOf(resolution);
                            }

                        }
                    }
                }

                barListItemDPI.ItemIndex = dpiPosition;
                // With no usable resolution, nothing is sent or saved.
                if (barListItemDPI.Strings.Count > 0)
                {
                    // DPI is sent as the text value, while paper size and depth are sent as list
                    // positions.
                    await _twainPipeClient.SetDPISettings(barListItemDPI.Strings[dpiPosition]);
                    if (string.IsNullOrEmpty(dpi))
                    {
                        configHelper.SetScannerSettings(ScannerSettingType.Dpi, barListItemDPI.Strings[dpiPosition]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred. Loading dpi. Exception in LoadDPI method.");
                XtraMessageBox.Show("Scanner Issue - Loading DPI settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the colour depths and selects the saved one, otherwise the first. The depth is
        /// sent by position, which matches the device list because no entry is filtered.
        /// </summary>
        private async Task LoadDepth()
        {
            try
            {
                string scale = configHelper.GetConfig.Scale;
                barListItemScale.Strings.Clear();
                List<string> response = await _twainPipeClient.GetDepthSettings();
                int scalePosition = 0;
                foreach (string bits in response)
                {
                    barListItemScale.Strings.Add(bits);
                    if (!string.IsNullOrEmpty(scale) && bits.Equals(scale))
                    {
                        scalePosition = barListItemScale.Strings.IndexOf(bits);
                    }
                }

                barListItemScale.ItemIndex = scalePosition;
                await _twainPipeClient.SetDepthSettings(scalePosition);
                if (string.IsNullOrEmpty(scale) && response.Count > 0)
                {
                    configHelper.SetScannerSettings(ScannerSettingType.Scale, response[scalePosition]);
                }
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred. Loading depth. Exception in LoadDepth method.");
                XtraMessageBox.Show("Scanner Issue - loading depth settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Green with white text marks ON, and light grey with black text marks OFF. The Use flags
        /// make the colours take effect.
        /// </summary>
        private void UpdateDuplexButtonAppearance(bool mode)
        {
            if (mode)
            {
                barCheckItemDuplex.Caption = "Duplex scan: ON";
                barCheckItemDuplex.ItemAppearance.Normal.BackColor = Color.FromArgb(0, 150, 0);
                barCheckItemDuplex.ItemAppearance.Normal.ForeColor = Color.White;
                barCheckItemDuplex.ItemAppearance.Normal.Options.UseBackColor = true;
                barCheckItemDuplex.ItemAppearance.Normal.Options.UseForeColor = true;
            }
            else
            {
                barCheckItemDuplex.Caption = "Duplex scan: OFF";
                barCheckItemDuplex.ItemAppearance.Normal.BackColor = Color.LightGray;
                barCheckItemDuplex.ItemAppearance.Normal.ForeColor = Color.Black;
                barCheckItemDuplex.ItemAppearance.Normal.Options.UseBackColor = true;
                barCheckItemDuplex.ItemAppearance.Normal.Options.UseForeColor = true;
            }
        }

        private void UpdateDiscardBlankPagesButtonAppearance(bool mode)
        {
            if (mode)
            {
                barCheckItemDiscardBlankPages.Caption = "Discard blank pages: ON";
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.BackColor = Color.FromArgb(0, 150, 0);
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.ForeColor = Color.White;
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.Options.UseBackColor = true;
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.Options.UseForeColor = true;
            }
            else
            {
                barCheckItemDiscardBlankPages.Caption = "Discard blank pages: OFF";
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.BackColor = Color.LightGray;
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.ForeColor = Color.Black;
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.Options.UseBackColor = true;
                barCheckItemDiscardBlankPages.ItemAppearance.Normal.Options.UseForeColor = true;
            }
        }

        private void barButtonItemZoomIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click changes the zoom by 10 percentage points.
            pictureEdit1.Properties.ZoomPercent = pictureEdit1.Properties.ZoomPercent + 10;
        }

        private void barButtonItemZoomOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            pictureEdit1.Properties.ZoomPercent = pictureEdit1.Properties.ZoomPercent - 10;
        }

        /// <summary>
        /// Moves to the next page. For example, with _pageNumber 0 and 3 images, image 1 is shown
        /// with "Page 2 of 3", and on reaching index 2 the Next button is disabled.
        /// </summary>
        private void barButtonNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            var fileCount = _pageNumber + 1;
            barButtonPreviousPage.Enabled = true;
            // The caption is written before the bounds check, so it changes even when no further
            // image exists.
            txtPageCount.Caption = $"Page {(fileCount + 1)} of {images.Count}";

            if (fileCount < images.Count)
            {
                pictureEdit1.Image = images[fileCount];
                barButtonPreviousPage.Enabled = true;
                _pageNumber = fileCount;
                barListItemPageNumber.ItemIndex = fileCount;
                if (fileCount == images.Count - 1)
                    barButtonNextPage.Enabled = false;
            }
        }
    }
}
