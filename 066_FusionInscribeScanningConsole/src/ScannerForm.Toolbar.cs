using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Models;

namespace Fusion.Inscribe.Scanning.Console
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class ScannerForm : XtraForm
    {
        #region Private Methodss.

        /// <summary>
        /// Description - Connect to TWAIN Source.
        /// </summary>
        /// <param name='source'>Name of the source to connect to.</param>
        private async Task<bool> ConnectToSource(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
                throw new ArgumentException("Source cannot be null or empty.", nameof(source));
            try
            {
                // A false result is logged and returned without showing a message box, while an
                // exception is both logged and shown to the user, so callers see false in both
                // cases but only one path informs the user.
                if (! await _twainPipeClient.ConnectToSource(source))
                {
                    LogDebug("Connection attempt to source '" + source + "' returned false.");
                    return false;
                }

                // DPI, depth and paper size lists are loaded in sequence after the connection
                // succeeds; if any load throws, the status bar and the Scan button are left
                // unchanged and the method returns false.
                await LoadDPI();

                await LoadDepth();

                await LoadPaperSize();

                barScannerStatusText.Caption = "Connected to scanner: " + source;
                barScannerStatusText.ImageUri = new DevExpress.Utils.DxImageUri("APPLY");
                // Scanning is only enabled after every setting list has loaded, so the Scan button
                // never becomes available on a half-initialised connection.
                barButtonScan_Item.Enabled = true;
                return true;
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred connecting to source. Exception in ConnectToSource: " + exception.Message);
                XtraMessageBox.Show("Error connecting with source.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

#if DRABERELCODE
        /// <summary>
        /// Description - Trigger Button To Scan Files.
        /// </summary>
        /// <param name='sender'>Sender For Barbutton Scan Item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barButtonScan_ItemClick(object sender, EventArgs e)
        {
            try
            {
                var state = await _twainPipeClient.GetTwainState();

                // TWAIN state 4 means the source is open and capabilities can be negotiated; any
                // other value means no usable connection, so scanning is refused and the else
                // branch reports the state.
                if (state == 4)
                {
                    _uploadImagesProgress = new UploadProgress();
                    _uploadImagesProgress.Focus();
                    _uploadImagesProgress.BringToFront();
                    _uploadImagesProgress.ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.ObsoleteAboveParent;
                    _uploadImagesProgress.StartPosition = FormStartPosition.CenterScreen;
                    _uploadImagesProgress.Show();

                    var scan_list = await _twainPipeClient.StartScan();

                    if (scan_list != null)
                    {
                        var scanned_images = ConvertStreamToImages(scan_list);

                        LogDebug("Scanned image count - " + scanned_images.Count);

                        var image_Count = 0;
                        foreach (Image scanned_image in scanned_images)
                        {
                            image_Count++;
                            LogDebug(string.Format("Image number - {0}", image_Count));
                            var barcode_results = ParseBarcodeDataFromImage(scanned_image);
                            // if barcode was found then create new local document object on the scanned image.
                            if (barcode_results != null && barcode_results.Count > 0)
                            {
                                var barcode_Count = 0;

                                // The barcodes of one image are read until one has text, and
                                // the image is added once.
                                foreach (var barcode_result in barcode_results)
                                {
                                    barcode_Count += 1;

                                    if (!string.IsNullOrEmpty(barcode_result.Text))
                                    {
                                        LogDebug(string.Format(" Barcode text found on image number - {0}", barcode_Count));

                                        AddNewFirstPage(scanned_image, barcode_result.Text);

                                        LogDebug("Document first page added to hisotry");
                                        break;
                                    }
                                    else if (barcode_Count < barcode_results.Count)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // An image whose barcodes are all empty joins the current
                                        // document when one is open; otherwise it starts a new
                                        // document with an empty barcode so the page is never
                                        // dropped.
                                        if (documentHelper.HistoryId != null)
                                        {
                                            LogDebug(string.Format(" Barcode text not found on image number - {0}", barcode_Count));

                                            documentHelper.AddPageToDocument(scanned_image);

                                            LogDebug(string.Format(" Adding page to document for image number - {0}", barcode_Count));
                                        }
                                        else
                                        {
                                            LogDebug(string.Format(" No barcode on page adding first page to document for image number - {0}",
                                                barcode_Count));

                                            AddNewFirstPage(scanned_image, string.Empty);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no barcode at all the image is treated like an
                                // empty-barcode page: appended to the open document, or used to
                                // start a new one when no document is open yet.
                                if (documentHelper.HistoryId != null)
                                {
                                    documentHelper.AddPageToDocument(scanned_image);
                                }
                                else
                                {
                                    AddNewFirstPage(scanned_image, string.Empty);
                                }
                            }
                        }

                        // Refreshes the history grid through the calendar selection handler so the
                        // newly created documents appear once the whole batch is processed.
                        calendarControl1_SelectionChanged(null, null);
                        // The progress form may already have been closed by the user, so it is
                        // only closed when not disposed; the field is cleared afterwards either
                        // way.
                        if (!_uploadImagesProgress.IsDisposed)
                            _uploadImagesProgress.Close();
                        _uploadImagesProgress = null;
                    }
                    else
                    {
                        // A null scan list at state 4 is reported as an exception so the shared
                        // catch block logs it, shows the message and closes the progress form.
                        throw new Exception(string.Format("Scanner Cap UI is not supported. State: ({0})", state));
                    }
                }

                else
                {
                    throw new Exception(string.Format("Scanner state ({0}) is disconnected", state));
                }
            }
            //Trap exceptions, log and show error.
            catch (Exception exception)
            {
                if (_uploadImagesProgress != null && !_uploadImagesProgress.IsDisposed)
                    _uploadImagesProgress.Close();
                _uploadImagesProgress = null;

                LogError(exception, "Exception occured whilst trying to scan. Exception in barButtonScan_ItemClick method.");

                XtraMessageBox.Show(exception.Message, "Failed to scan", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
#endif

        /// <summary>
        /// Description - Handle Upload Button To Upload All Valid Documents.
        /// </summary>
        /// <param name='sender'>Sender For Barbutton Upload All Item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barButtonUploadAll_Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                grdViewMain.ClearSelection();

                // Walks every valid row handle from zero and selects only rows not yet uploaded,
                // so the uploader sees exactly the pending documents.
                for (var rowHandle = 0; grdViewMain.IsValidRowHandle(rowHandle); rowHandle++)
                {
                    var row = grdViewMain.GetRow(rowHandle) as HistoryRecord;
                    // The cast with "as" yields null for a row that is not a HistoryRecord, and
                    // reading Status on it would throw into the catch block.
                    if (row.Status != HistoryStatus.UPLOADED)
                    {
                        grdViewMain.SelectRow(rowHandle);
                    }
                }

                var selected_rows = grdViewMain.GetSelectedRows().ToList();

                // Second pass removes any uploaded row left in the selection, so uploaded
                // documents are never sent again even if the first pass missed one.
                foreach (var selected_row_Item in selected_rows)
                {
                    var historyrecord = (HistoryRecord)grdViewMain.GetRow(selected_row_Item);

                    if (historyrecord.Status.Equals(HistoryStatus.UPLOADED))
                    {
                        grdViewMain.UnselectRow(selected_row_Item);
                    }

                }

                // Validation runs before the worker starts so that documents are checked against
                // the current selection; the config flag lets it be skipped entirely.
                if (!configHelper.GetConfig.SkipUploadValidation)
                    await ValidateDocumentsBeforeUploadAsync();

                // A new BackgroundWorker is created for every click, so IsBusy is always false
                // here; handlers are attached to the new instance only.
                _documentUploaderThread = new BackgroundWorker();
                _documentUploaderThread.DoWork += _documentUploadThread_DoWork;
                _documentUploaderThread.RunWorkerCompleted += _documentUploadThread_RunWorkerCompleted;

                if (!_documentUploaderThread.IsBusy)
                {
                    // The worker is started before the modal progress dialog is shown, because
                    // ShowDialog blocks this handler until the dialog closes.
                    this._documentUploaderThread.RunWorkerAsync();

                    this._uploadDocumentProgress = new UploadProgress();
                    this._uploadDocumentProgress.SetCaption("Please Wait ...");
                    this._uploadDocumentProgress.SetDescription("Preparing documents for upload ...");

                    this._uploadDocumentProgress.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occured during document upload. Exception in barButtonUploadAll_Item_ItemClick method.");
                XtraMessageBox.Show("Error Uploading Documents", "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle Upload Button To Upload Selected Documents.
        /// </summary>
        /// <param name='sender'>Sender For Barbutton Upload Item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barButtonUpload_Item_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Unlike the upload-all button, this path keeps the user's current grid selection
                // and does not filter out rows that are already uploaded.
                if (!configHelper.GetConfig.SkipUploadValidation)
                    await ValidateDocumentsBeforeUploadAsync();

                _documentUploaderThread = new BackgroundWorker();
                _documentUploaderThread.DoWork += _documentUploadThread_DoWork;
                _documentUploaderThread.RunWorkerCompleted += _documentUploadThread_RunWorkerCompleted;

                if (!_documentUploaderThread.IsBusy)
                {
                    this._documentUploaderThread.RunWorkerAsync();

                    this._uploadDocumentProgress = new UploadProgress();
                    this._uploadDocumentProgress.SetCaption("Please Wait ...");
                    this._uploadDocumentProgress.SetDescription("Documents Uploading ...");

                    this._uploadDocumentProgress.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occured during document upload. Exception in barButtonUpload_Item_ItemClick method.");
                XtraMessageBox.Show("Error Uploading Documents.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle / Set Barbutton For Discard Blank Pages.
        /// </summary>
        /// <param name='sender'>Sender For Barbutton Discard Blank Page item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barCheckItemDiscardBlankPages_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                var isDiscardBlankPages = barCheckItemDiscardBlankPages.Checked;
                // Settings are passed to the pipe client and config as the strings "true" and
                // "false" rather than as booleans.
                var isDiscardBlankPagesSetting = isDiscardBlankPages ? "true" : "false";

                // The button appearance is updated before the scanner call, so if that call throws
                // the button shows the new state while the setting is not saved.
                UpdateDiscardBlankPagesButtonAppearance(isDiscardBlankPages);

                await _twainPipeClient.SetDiscardBlankPages(isDiscardBlankPagesSetting);

                // The option is written to the app config only after the scanner accepted it, so a
                // failure leaves the stored value unchanged.
                configHelper.SetAppConfigSetting("DiscardBlankPages", isDiscardBlankPagesSetting);
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred setting discard blank pages. Exception in barCheckItemDiscardBlankPages_CheckedChanged method.");
                XtraMessageBox.Show("Error setting discard blank pages.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle / Set Barbutton For Duplex Scanning.
        /// </summary>
        /// <param name='sender'>Sender.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barCheckItemDuplex_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            try
            {
                var isEnableDuplex = barCheckItemDuplex.Checked;
                var isEnableDuplexSetting = isEnableDuplex ? "true" : "false";

                UpdateDuplexButtonAppearance(isEnableDuplex);

                await _twainPipeClient.SetDuplexScanning(isEnableDuplexSetting);

                // Saved only after the scanner call succeeds, keeping the stored duplex option in
                // step with what the scanner accepted.
                configHelper.SetAppConfigSetting("EnableDuplexScanning", isEnableDuplexSetting);
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred setting duplex scanning. Exception in barCheckItemDuplex_CheckedChanged method.");
                XtraMessageBox.Show("Error setting duplex scanning.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle / Set Barbutton For Dpi Scanning.
        /// </summary>
        /// <param name='sender'>Sender For Barbuttonlist Dpi item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barListItemDPI_ItemClick(object sender, ListItemClickEventArgs e)
        {
            // DPI is sent to the scanner as the list text, whereas paper size and depth are sent
            // by list index.
            var dpi = barListItemDPI.Strings[e.Index];

            // An exception from the pipe client is logged and shown here.
            try
            {
                await _twainPipeClient.SetDPISettings(dpi);

                configHelper.SetScannerSettings(ScannerSettingType.Dpi, dpi);
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred setting DPI. Exception in barListItemDPI_ItemClick method.");
                XtraMessageBox.Show("Error setting DPI.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle / Set Barbutton For Paper Size Scanning.
        /// </summary>
        /// <param name='sender'>Sender For Barbuttonlist Paper Size item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barListItemPaperSize_ItemClick(object sender, ListItemClickEventArgs e)
        {
            var paperSize = barListItemPaperSize.Strings[e.Index];

            // The scanner receives the list index while the config stores the displayed text, so
            // the list order must match the order the scanner expects.
            try
            {
                await _twainPipeClient.SetPaperSizes(e.Index);

                configHelper.SetScannerSettings(ScannerSettingType.PaperSize, paperSize);
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred setting paper size. Exception in barListItemPaperSize_ItemClick method.");
                XtraMessageBox.Show("Error setting paper size.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Description - Handle / Set Barbutton For Scale Scanning.
        /// </summary>
        /// <param name='sender'>Sender For Barbuttonlist Depth item.</param>
        /// <param name='e'>Event arguments.</param>
        private async void barListItemScale_ItemClick(object sender, ListItemClickEventArgs e)
        {
            var depth = barListItemScale.Strings[e.Index];

            // Depth is sent by index and saved by text, so the list order must match the scanner's
            // depth order.
            try
            {
                await _twainPipeClient.SetDepthSettings(e.Index);

                configHelper.SetScannerSettings(ScannerSettingType.Scale, depth);
            }
            catch (Exception exception)
            {
                LogError(exception, "Exception occurred setting depth. Exception in barListItemScale_ItemClick method.");
                XtraMessageBox.Show("Error setting depth.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Private Methodss.
    }
}
