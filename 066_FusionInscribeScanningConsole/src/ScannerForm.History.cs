/*
 * Runs the history side of the scanner form: a grid of history records filtered by the calendar's
 * selected range, a page viewer for the focused record's scanned images, and ribbon actions that
 * rotate, delete, edit and import documents. Focusing a grid row loads that record's documents
 * into the shared images list, and the page buttons, page-number list and caption all index into
 * that list through _pageNumber. Rotation and page deletion write back through documentHelper with
 * a one-based page number, while record deletion goes through historyHelper and the grid is then
 * reloaded with LoadHistory. A folder scan runs on a BackgroundWorker whose inbox raises
 * DocumentRecieved per document, and each one becomes a PENDING history record with its pages.
 * Code that sets the picture to null must set _suppressEditValueChanged around it, or
 * PictureEdit1_EditValueChanged reads the empty picture as a request to delete the page.
 */
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.API;
using Fusion.Inscribe.Scanning.FluentAPI;
using Fusion.Inscribe.Scanning.Console.Forms;
using Fusion.Inscribe.Scanning.Console.Models;
using Fusion.Inscribe.Scanning.Console.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraGrid.Columns;

namespace Fusion.Inscribe.Scanning.Console
{
    public partial class ScannerForm : XtraForm
    {
        /// <summary>
        /// Copies the displayed image into a new bitmap and turns that copy 90 degrees clockwise,
        /// so the image the PictureEdit currently holds is not rotated in place. The cached page
        /// and the stored page are replaced only when _pageNumber indexes into images; the picture
        /// itself is updated in either case.
        /// </summary>
        public void RotatePicture(PictureEdit pictureEdit)
        {
            if(pictureEdit.Image != null)
            {
                // Create a new bitmap with the same dimensions as the original

                Bitmap rotatedImage = new Bitmap(pictureEdit.Image);
                // Rotate the bitmap 90 degrees
                rotatedImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                 
                // Update the image of the corresponding page in the images list
                if (_pageNumber >= 0 && _pageNumber < images.Count)
                {
                    // Keeps a reference to the replaced bitmap so it can be disposed once the list
                    // slot holds the rotated copy.
                    Image tobeDisposed = images[_pageNumber];
                    images[_pageNumber] = rotatedImage;

                    // Dispose the old image
                    tobeDisposed.Dispose();

                    // update the image in the database
                    HistoryRecord selectedRecord = grdViewMain.GetRow(grdViewMain.FocusedRowHandle) as Models.HistoryRecord;
                    // Without a focused history record the rotation stays in memory only and
                    // nothing is written back.
                    if (selectedRecord != null)
                    {
                        // Stored pages are numbered from one, so page index 0 is saved as page 1.
                        documentHelper.UpdateDocumentImage(selectedRecord.Id, _pageNumber + 1, rotatedImage);
                    }
                }
                // Show the rotated bitmap in the PictureEdit
                pictureEdit.Image = rotatedImage;
            }
            else
            {
                // Reached when no document is loaded or the record had no images, so there is
                // nothing to rotate.
                XtraMessageBox.Show("No image loaded in the PictureEdit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Steps back one page: currentPage is _pageNumber minus one, so from index 2 the view
        /// moves to index 1.
        /// </summary>
        private void barButtonConnection_ItemClick(object sender, ItemClickEventArgs e)
        {
            int currentPage = this._pageNumber - 1;

            // Next is turned on because stepping back always leaves at least one page after the
            // new position.
            barButtonNextPage.Enabled = true;

            // Reset the text to display the page number
            txtPageCount.Caption = $"Page {currentPage + 1} of {images.Count}";

            // Only a non-negative index is applied, so on the first page the image, _pageNumber
            // and list selection stay as they are.
            if (currentPage >= 0)
            {
                pictureEdit1.Image = images[currentPage];
                _pageNumber = currentPage;
                barListItemPageNumber.ItemIndex = currentPage;
                // Landing on index 0 disables Previous since no page lies before it.
                if (currentPage == 0)
                    barButtonPreviousPage.Enabled = false;
            }
        }

        /// <summary>
        /// Jumps to the page picked in the page-number list; e.Index is zero-based and lines up
        /// with images because LoadDocument adds one entry per image in the same order.
        /// </summary>
        private void barListItemPageNumber_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            int currentPage = e.Index;

            // Reset the text page count
            txtPageCount.Caption = $"Page {currentPage + 1} of {images.Count}";

            // Assign selected page
            pictureEdit1.Image = images[currentPage];
            // _pageNumber has to follow the shown page, since rotation, deletion and the Previous
            // button all act on it.
            _pageNumber = currentPage;

        }

        /// <summary>
        /// Treats an emptied picture as a request to delete the current page: when the user clears
        /// the PictureEdit while pages are loaded, it asks for confirmation, removes the page from
        /// the database and from images, and then shows a neighbouring page.
        /// </summary>
        private void PictureEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Handle exception scenario when document without image is selected.
            if (_suppressEditValueChanged)
                return;

            // Only a null image with a valid current page counts as a delete; setting a new image
            // or clearing with no pages loaded passes through.
            if (pictureEdit1.Image == null && images.Count > 0 && (_pageNumber >= 0 && _pageNumber < images.Count))
            {
                // Prevent recursive events
                _suppressEditValueChanged = true;

                try
                {
                    // The page belongs to the grid's focused record, so the grid focus must still
                    // match what LoadDocument loaded.
                    HistoryRecord selectedRecord = grdViewMain.GetRow(grdViewMain.FocusedRowHandle) as Models.HistoryRecord;
                    // Returning here leaves the picture empty; the finally block still clears the
                    // flag.
                    if (selectedRecord == null)
                        return;

                    // The prompt shows the one-based page number, e.g. index 0 of 3 pages reads
                    // "Delete page 1 of 3?".
                    DialogResult result = XtraMessageBox.Show($"Delete page {_pageNumber + 1} of {images.Count}?",
                                    "Confirm Page Delete",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        // Delete page from database
                        if (!documentHelper.DeleteDocumentPage(selectedRecord.Id, _pageNumber + 1))
                        {
                            XtraMessageBox.Show("Failed to delete page.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Putting the image back raises EditValueChanged again, but the flag
                            // set above makes that nested call return at once.
                            pictureEdit1.Image = images[_pageNumber];
                            return;
                        }

                        // Remove the page from the UI list
                        Image tobeDisposed = images[_pageNumber];
                        // The list is shortened before the index is adjusted below, so
                        // images.Count is the remaining page count.
                        images.RemoveAt(_pageNumber);
                        tobeDisposed.Dispose();

                        // If no pages remain, there's nothing left to show
                        if (images.Count == 0)
                        {
                            // When the last page is removed the whole history record is deleted as
                            // well; the returned message is not read.
                            string message;

                            // if the last page is deleted, delete the historyrecord also
                            historyHelper.DeleteHistoryRecord(selectedRecord, out message);

                            // reload the list without the recently deleted document
                            ClearImages(); // Clear images will clear any remaining pages in the history record
                            DateRangeCollection selection = calendarControl1.SelectedRanges;
                            // The end date is moved one day later before reloading, as
                            // barButtonDelete_Click also does, while the calendar and refresh
                            // handlers pass End unchanged.
                            LoadHistory(selection.Start, selection.End.AddDays(1));
                            return;
                        }
                        else
                        {
                            // Adjust page index if needed
                            if (_pageNumber >= images.Count)
                                _pageNumber = images.Count - 1;

                            // Clear and rebuild page list
                            barListItemPageNumber.Strings.Clear();
                            // Rebuilds entries "1" to Count so the labels stay contiguous;
                            // deleting page 2 of 3 leaves "1" and "2", and index 1 now shows what
                            // was page 3.
                            for (int i = 0; i < images.Count; i++)
                                barListItemPageNumber.Strings.Add((i + 1).ToString());

                            // Show the current page
                            pictureEdit1.Image = images[_pageNumber];

                            // Update UI states
                            barListItemPageNumber.ItemIndex = _pageNumber;
                            // Caption and buttons are derived from the adjusted index: with 2
                            // pages left and _pageNumber 1, the caption reads "Page 2 of 2",
                            // Previous is on and Next is off.
                            txtPageCount.Caption = $"Page {_pageNumber + 1} of {images.Count}";
                            barButtonPreviousPage.Enabled = _pageNumber > 0;
                            barButtonNextPage.Enabled = _pageNumber < images.Count - 1;
                        }
                    }
                    else
                    {
                        // User declined deletion, reset the image
                        pictureEdit1.Image = images[_pageNumber];
                    }
                }
                finally
                {
                    // Always reset the flag to allow future user actions
                    _suppressEditValueChanged = false;
                }
            }
        }

        private void barButtonConnection_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Loads the focused record's pages into the viewer whenever grid focus moves; negative row
        /// handles are skipped and leave the view unchanged.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (e.FocusedRowHandle > -1)
                {
                    // A direct cast is used, so a row of another type throws and is reported by
                    // the catch below.
                    HistoryRecord selectedRecord = (HistoryRecord)grdViewMain.GetRow(e.FocusedRowHandle);
                    if (selectedRecord != null)
                    {
                        LoadDocument(selectedRecord);
                        this.barButtonBarcode_Item.Enabled = true;
                    }
                    else
                        this.barButtonBarcode_Item.Enabled = false;
                }

                // The cursor is reset on both paths because an exception skips this line.
                this.Cursor = Cursors.Default;
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                // Prompt user of error
                LogError(ex, "Exception occured loading document into view. Exception in gridView1_FocusedRowChanged method.");
                XtraMessageBox.Show("Error loading document view.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the cached pages with the images of every document stored for the record. Only
        /// a record that has documents clears and rebuilds the page list; an empty result blanks
        /// the picture and disables the barcode button instead.
        /// </summary>
        private void LoadDocument(HistoryRecord selectedRecord)
        {
            LogDebug("Call - LoadDoc");
            if (selectedRecord != null)
            {
                // GetDocumentsForHistory returns untyped objects, each cast to DocumentRecord
                // below.
                List<object> loadedDocuments = documentHelper.GetDocumentsForHistory(selectedRecord.Id);

                LogDebug("Call - Loaded Documents   --   " + loadedDocuments.Count.ToString());

                if (loadedDocuments != null && loadedDocuments.Count > 0)
                {
                    ClearImages();

                    foreach (object loadedDocument in loadedDocuments)
                    {
                        // A direct cast, so an object of another type throws to the caller.
                        DocumentRecord doc = (DocumentRecord)loadedDocument;
                        LogDebug("Call - LoadDoc Page " + doc.Barcode);
                        // A header with an image takes this branch; any other document, including
                        // a header without an image, goes to the else branch.
                        if (doc.Type == DocumentRecordType.HEADER && doc.Image != null)
                        {
                            Bitmap bmp;

                            // The bytes are decoded through a MemoryStream and then copied into a
                            // new Bitmap, because a GDI+ bitmap built from a stream needs that
                            // stream kept open, and this one is disposed at the end of the using
                            // block.
                            using (var ms = new System.IO.MemoryStream(doc.Image))
                            {
                                using (var orig = new Bitmap(ms))
                                {
                                    bmp = new Bitmap(orig);
                                }
                            }

                            // A document-type page is shown only when it is page 1, so the view
                            // matches the caption and the page index.
                            if (images.Count == 0)
                                pictureEdit1.Image = bmp;
                            // Each image added gets a list entry equal to the new count, so
                            // entries read 1, 2, 3 in load order and match the image indexes plus
                            // one.
                            images.Add(bmp);
                            // Initialize the list of page number to 1;
                            barListItemPageNumber.ItemIndex = 1;
                            barListItemPageNumber.Strings.Add(images.Count.ToString());
                            LogDebug("Call - Document image loaded - 1");
                        }
                        else
                        {
                            // Other record types are decoded the same way, cached and listed, but
                            // do not set the displayed picture.
                            Bitmap bmp;

                            using (var ms = new System.IO.MemoryStream(doc.Image))
                            {
                                using (var orig = new Bitmap(ms))
                                {
                                    bmp = new Bitmap(orig);
                                }
                            }

                            images.Add(bmp);
                            barListItemPageNumber.Strings.Add(images.Count.ToString());
                            LogDebug("Call - Document page load - " + images.Count.ToString());
                        }
                    }

                    // Reset the text
                    txtPageCount.Caption = $"Page {1} of {images.Count}";
                    // since it has multiple pages, set the next page button to active
                    if (images.Count > 1)
                    {
                        // Next is only switched on here; with a single page its previous state is
                        // left as it was.
                        barButtonNextPage.Enabled = true;
                    }

                    barButtonBarcode_Item.Enabled = true;
                }
                else
                {
                    this.barButtonBarcode_Item.Enabled = false;
                    // The flag stops PictureEdit1_EditValueChanged from taking the blanked picture
                    // as a page deletion.
                    _suppressEditValueChanged = true;
                    pictureEdit1.Image = null;
                    _suppressEditValueChanged = false;
                }
                LogDebug("Call - Document complete");
            }
            else
            {
                LogDebug("LoadDocument - No documents to load.");
            }
        }

        /// <summary>
        /// Paints selected or pressed navigation links with a red background and then draws the
        /// link's image and caption itself; setting Handled stops the default drawing, while links
        /// in other states are drawn normally.
        /// </summary>
        private void navBarControl1_CustomDrawLink(object sender, CustomDrawNavBarElementEventArgs e)
        {
            NavLinkInfoArgs info = e.ObjectInfo as NavLinkInfoArgs;
            if (info.State == ObjectState.Selected | info.State == ObjectState.Pressed)
            {
                e.Graphics.FillRectangle(Brushes.Red, e.ObjectInfo.Bounds);
                if (e.Image != null)
                    e.Graphics.DrawImage(e.Image, info.ImageRectangle);
                e.Appearance.DrawString(e.Cache, info.Link.Caption, info.CaptionRectangle);
                e.Handled = true;
            }
        }

        private void navBarItem1_LinkClicked(object sender, NavBarLinkEventArgs e)
        {

        }

        /// <summary>
        /// Creates a ribbon status bar at load time and attaches it both to ribbonControl1 and to
        /// the form.
        /// </summary>
        private void ScannerForm_Load(object sender, EventArgs e)
        {
            RibbonStatusBar ribbonStatusBar1 = new RibbonStatusBar();
            ribbonStatusBar1.Ribbon = ribbonControl1;
            ribbonStatusBar1.Parent = this;
        }

        private void barListScanner_Popup(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Opens the settings dialog modally, passing the database and the x3 folder list held by
        /// the form.
        /// </summary>
        private void barButtonSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            ConfigForm frm = new ConfigForm(database, _x3Folders);
            frm.ShowDialog();
        }

        private void barStaticItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Sends a Start or Stop request to the WebApiURL app setting, chosen by the clicked item's
        /// caption: "Connect" sends Start and any other caption sends Stop.
        /// </summary>
        private void barConnectionStatus_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string webAPIURL = ConfigurationManager.AppSettings.Get("WebApiURL");
                WebApiRequest request = new WebApiRequest { Type = (e.Item.Caption == "Connect") ? "Start" : "Stop" };
                using (var client = new HttpClient())
                {
                    // PostAsync writes the request as JSON through JsonMediaTypeFormatter, and
                    // .Result waits for the response on the calling thread.
                    var httpResponse = client.PostAsync(webAPIURL, request, new JsonMediaTypeFormatter()).Result;
                    WebApiResponse reply = httpResponse.Content.ReadAsAsync<WebApiResponse>().Result;
                }
            }
            catch(Exception ex)
            {
                // Prompt user of exception
                LogError(ex, "Exception occurred whilst establishing connection. Exception in barConnectionStatus_ItemClick");
                // A failed request or an unreadable reply is logged and reported here rather than
                // thrown.
                XtraMessageBox.Show("Error occurred connecting", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
        }

        private void dateNavigator1_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void dateNavigator1_DateTimeChanged(object sender, EventArgs e)
        {

        }

        private void calendarControl1_EnabledChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid for the new date range, blanks the viewer and then loads the pages of
        /// row 0. Also called with null arguments after an edit to refresh the view.
        /// </summary>
        private void calendarControl1_SelectionChanged(object sender, EventArgs e)
        {
            // Prompt user of exception
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // SelectedRanges is read as one span from its Start to its End.
                DateRangeCollection selection = calendarControl1.SelectedRanges;

                

                LoadHistory(selection.Start, selection.End);
                _suppressEditValueChanged = true;
                pictureEdit1.Image = null;
                _suppressEditValueChanged = false;
                this.barButtonBarcode_Item.Enabled = false;

                //Reset the currently selected history record.
                grdViewMain.FocusedRowHandle = 0;
               
                // The as-cast yields null when the range has no records, and LoadDocument then
                // only logs.
                LoadDocument(grdViewMain.GetRow(grdViewMain.FocusedRowHandle) as Models.HistoryRecord);
                this.Cursor = Cursors.Default;
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                LogError(ex, "Exception occured loading data. Exception in calendarControl1_SelectionChanged");
                XtraMessageBox.Show("Failed to load data.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Marks the mouse event handled while Control is held, so the calendar skips its own
        /// handling of Ctrl-clicks.
        /// </summary>
        private void calendarControl1_MouseDown(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs.GetMouseArgs(e).Handled = (ModifierKeys & Keys.Control) == Keys.Control;
        }

        /// <summary>
        /// The Delete key reuses the ribbon delete button, so both paths share the same
        /// confirmation and error handling.
        /// </summary>
        private void GrdViewMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                barButtonDelete.PerformClick();
            }
        }

        /// <summary>
        /// Deletes every selected grid row after one confirmation, then reloads the grid and
        /// restores the previous focused handle. A failed delete throws, so records handled before
        /// it stay deleted, the rest are skipped, and the catch shows a single error.
        /// </summary>
        private void barButtonDelete_Click(object sender, ItemClickEventArgs e)
        {
            string message = string.Empty;
            // Prompt user of exception
            try
            {
                if (grdViewMain.FocusedRowHandle > -1)
                {
                    // Get selected rows
                    List<int> rows = grdViewMain.GetSelectedRows().ToList();

                    // Confirm Delete
                    var result = XtraMessageBox.Show("Do you want to delete the selected record(s)? " + Environment.NewLine, "Confirm Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Row handles are collected before any record is deleted and the grid is
                        // only reloaded after the loop, so each handle still points at the row
                        // that was selected.
                        foreach (int i in rows)
                        {
                            // ClearImages runs for every record so no pages of a deleted record
                            // stay in the viewer.
                            HistoryRecord selectedRecord = (HistoryRecord)grdViewMain.GetRow(i);
                            this.Cursor = Cursors.WaitCursor;
                            // Clear the currently - loaded documents
                            ClearImages();

                            if (!historyHelper.DeleteHistoryRecord(selectedRecord, out message))
                                throw new Exception("Failed to delete, " + message);
                        }
                    }

                    // Refresh
                    // Store current focused row handle
                    int focusedRow = grdViewMain.FocusedRowHandle;
                    DateRangeCollection selection = calendarControl1.SelectedRanges;
                    // The reload runs whether or not the user confirmed the delete.
                    LoadHistory(selection.Start, selection.End.AddDays(1));

                    // Set the row handle back
                    grdViewMain.FocusedRowHandle = focusedRow;
                    // The wait cursor is set only inside the delete loop; this resets it on the
                    // normal path.
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // Prompt user of exception
                LogError(ex, "Exception occured trying to delete item(s). Exception in barButtonDelete_Click method.");
                XtraMessageBox.Show("Error occurred deleting.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Loads the focused record's documents and opens frmEdit with them. On OK the view is
        /// refreshed through calendarControl1_SelectionChanged, which moves focus to row 0, so the
        /// earlier row is focused and selected again afterwards.
        /// </summary>
        private void barButtonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prompt user of exception
            try
            {
                if (grdViewMain.FocusedRowHandle > -1)
                {
                    // Saved before the dialog opens, since the refresh after OK changes the
                    // focused row.
                    int focusedRow = grdViewMain.FocusedRowHandle;

                    HistoryRecord selectedRecord = grdViewMain.GetRow(grdViewMain.FocusedRowHandle) as Models.HistoryRecord;
                    // Open edit documents
                    if (selectedRecord != null)
                    {
                        if (documentHelper != null)
                        {
                            List<object> loadedDocuments = documentHelper.GetDocumentsForHistory(selectedRecord.Id);

                            if (loadedDocuments != null & loadedDocuments.Count > 0)
                            {
                                List<DocumentRecord> convertedDocuments = new List<DocumentRecord>();
                                foreach (object loadedDocument in loadedDocuments)
                                {
                                    DocumentRecord doc = (DocumentRecord)loadedDocument;
                                    convertedDocuments.Add(doc);
                                }

                                // Document types are fetched on first use, blocking until the web
                                // API reports completion.
                                if (_supportedDocumentTypes == null)
                                    LoadDocumentTypes();

                                frmEdit frm = new frmEdit(selectedRecord, convertedDocuments, historyHelper, selectedRecord.UserName, webAPI, _supportedDocumentTypes, _x3Folders, loggerHelper);
                                if ((frm.ShowDialog() == DialogResult.OK))
                                {
                                    // Refresh
                                    calendarControl1_SelectionChanged(null, null);
                                    
                                    // Reselect focused row
                                    grdViewMain.ClearSelection();
                                    grdViewMain.FocusedRowHandle = focusedRow;
                                    grdViewMain.SelectRow(focusedRow);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // Prompt user of exception
                LogError(ex, "Exception occurred trying to open edit window. Exception in barButtonEdit_ItemClick method");
                XtraMessageBox.Show("Error occurred when trying to start edit window.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Requires a configured scan folder, then starts the background scan and shows
        /// frmScanFolder modally; ShowDialog blocks here until RunWorkerCompleted closes the
        /// dialog.
        /// </summary>
        private void barButtonScanFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prompt user of exception
            try
            {
                if (string.IsNullOrEmpty(configHelper.GetConfig.ScanFolderLocation))
                {
                    XtraMessageBox.Show("Please set the scan folder location in your settings.", "Scan folder location not found.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new worker with its handlers is created on every click.
                _pleaseWaitThread = new BackgroundWorker();
                _pleaseWaitThread.DoWork += new DoWorkEventHandler(_pleaseWaitThread_DoWork);
                _pleaseWaitThread.ProgressChanged += new ProgressChangedEventHandler(_pleaseWaitThread_ProgressChanged);
                _pleaseWaitThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_pleaseWaitThread_RunWorkerCompleted);
                _pleaseWaitThread.WorkerReportsProgress = true;

                if (!_pleaseWaitThread.IsBusy)
                {
                    _pleaseWaitThread.RunWorkerAsync();
                    _frmScanFolder = new Forms.frmScanFolder();
                    _frmScanFolder.ShowDialog();

                    // Refresh the history grid automatically when the user manually triggers a folder scan
                    DateRangeCollection selection = calendarControl1.SelectedRanges;
                    // The grid is reloaded here with SelectedRanges after the dialog closes, in
                    // addition to the reload in the completed handler.
                    LoadHistory(selection.Start, selection.End);
                }
            }
            catch (Exception ex)
            {
                // Prompt user of exception
                LogError(ex, "Exception occured trying to scan folder. Exception in barButtonScanFolder_ItemClick method.");
                XtraMessageBox.Show("Error executing scan folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs after the scan on the thread that started the worker: closing the wait dialog lets
        /// ShowDialog in barButtonScanFolder_ItemClick return, then history is reloaded from the
        /// calendar's SelectionStart and SelectionEnd and completion is reported.
        /// </summary>
        private void _pleaseWaitThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_frmScanFolder != null)
                _frmScanFolder.Close();

            // Refresh history
            LoadHistory(calendarControl1.SelectionStart, calendarControl1.SelectionEnd);

            // scanCount is reset only after the message, so the count filled by ProcessFiles is
            // still set while the message is shown.
            XtraMessageBox.Show($"Documents added folder scan complete.", "Folder Scan Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Reset number of accepted documents
            scanCount = 0;
        }

        private void _pleaseWaitThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread and moves files through four subfolders of the scan folder:
        /// Inbox, Processing, Processed and Error. Documents come back through the DocumentRecieved
        /// event, and scanCount is filled through the out parameter.
        /// </summary>
        private void _pleaseWaitThread_DoWork(object sender, DoWorkEventArgs e)
        {
            if (configHelper != null && configHelper.GetConfig != null)
            {
                string scanFolderLocation = configHelper.GetConfig.ScanFolderLocation;
                bool consolidateMatchingDocs = configHelper.GetConfig.ConsolidateMatchingDocuments;

                try
                {
                    string inboxFolder = System.IO.Path.Combine(scanFolderLocation, "Inbox");
                    string processingFolder = System.IO.Path.Combine(scanFolderLocation, "Processing");
                    string processedFolder = System.IO.Path.Combine(scanFolderLocation, "Processed");
                    string errorFolder = System.IO.Path.Combine(scanFolderLocation, "Error");

                    string result = string.Empty;
                    LogDebug($"WebAPI - Update device {configHelper.GetConfig.Device} pending document count");

                    IFluentInbox fluentInbox = API.DocumentWorker.Create();
                    // The handler must be attached before ProcessFiles runs, since documents are
                    // delivered only through this event.
                    fluentInbox.DocumentRecieved += Worker_DocumentRecieved;

                    string message = string.Empty;
                    // Process files in the processingFolder and sends each image created to the Worker_DocumentRecieved event.
                    if (!fluentInbox.Inbox(inboxFolder).Processing(processingFolder).Processed(processedFolder).Error(errorFolder).ProcessFiles(consolidateMatchingDocs, ScanSettingType, out scanCount, out message))
                        LogError($"Error during job execution - File Read {message}");
                }
                catch (Exception ex)
                {
                    // Exceptions are logged here and not rethrown, so RunWorkerCompleted still
                    // closes the wait dialog.
                    LogError(ex, $"Exception during job execution - {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Turns one delivered document into a PENDING history record owned by SYSTEM and stores
        /// its images as pages of a new document.
        /// </summary>
        private void Worker_DocumentRecieved(object sender, EventArgs e)
        {
            try
            {
                // ReportProgress raises ProgressChanged, whose handler does nothing.
                if (_pleaseWaitThread != null)
                    _pleaseWaitThread.ReportProgress(100, "Initialize");

                string message = string.Empty;
                string barcodeResult = string.Empty;
                string scannerID = string.Empty;
                Document document = new Document();
                DocumentRecievedEventArgs eventArgs = e as DocumentRecievedEventArgs;
                string barCodeValue = eventArgs.DocumentBarCode;
                string folder = string.Empty;

                // The barcode is read in one of three ways: empty gives empty type and ref; text
                // starting with "{" is read as a JSON Document; anything else is split into a
                // one-character scanner ID and the ref. For example "A12345" gives scannerID "A"
                // and DocumentRef "12345", and the type is looked up for "A" in the configured
                // X3Folder.
                if (string.IsNullOrWhiteSpace(barCodeValue))
                {
                    document.DocumentType = string.Empty;
                    document.DocumentRef = string.Empty;
                }
                else if (barCodeValue.Substring(0, 1).Equals("{"))
                {
                    document = JsonConvert.DeserializeObject<Document>(barCodeValue);
                }
                else
                {
                    scannerID = barCodeValue.Substring(0, 1);
                    document.DocumentRef = barCodeValue.Substring(1, barCodeValue.Length - 1);

                    // Retrieve the Document Type using the Barcode Scanner ID
                    document.DocumentType = GetDocumentTypeFromScanID(scannerID);
                }

                if (!string.IsNullOrEmpty(document.DocumentType))
                {
                    // A folder is recorded only when a type is known: the document's own Folder if
                    // set, otherwise the configured X3Folder; with no type it stays empty.
                    folder = !string.IsNullOrEmpty(document.Folder) ? document.Folder : configHelper.GetConfig.X3Folder;
                }
                // The history record is inserted before the images are checked, and its id may be
                // null.
                int? historyId = historyHelper.InsertHistoryRecord("SYSTEM",
                                                            "PENDING",
                                                            configHelper.GetConfig.Device,
                                                            document.DocumentRef,
                                                            document.DocumentType,
                                                            barCodeValue,
                                                            folder);

                // The first image starts the document against historyId; later images go through
                // AddPageToDocument, which takes no record id, so these calls must follow
                // AddNewDocument in this order.
                if (eventArgs.Image != null)
                {
                    // Load the images
                    // - save the first image
                    documentHelper.AddNewDocument(historyId,
                                                barCodeValue,
                                                document,
                                                eventArgs.Image[0]);

                    // - save the remaining pages (if there are any)
                    if (eventArgs.Image.Length > 1)
                    {
                        for (int i = 1; i < eventArgs.Image.Length; i++)
                        {
                            documentHelper.AddPageToDocument(eventArgs.Image[i]);
                        }
                    }
                }
                else
                    throw new Exception("No images were found when scanning document");
            }
            catch (Exception ex)
            {
                // Prompt user  of exception
                LogError(ex, "Exception occurred whilst trying to scan a document. Exception in Worker_DocumentRecieved method.");
                // Errors are shown per document, so one bad document does not stop the rest of the
                // scan.
                XtraMessageBox.Show("Error scanning document.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the grid for the current selection without touching the viewer.
        /// </summary>
        private void btnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            DateRangeCollection selection = calendarControl1.SelectedRanges;
            LoadHistory(selection.Start, selection.End);
        }

        /// <summary>
        /// Returns the type of the first supported entry whose ScanID matches and whose Folder
        /// equals the configured X3Folder. FirstOrDefault gives null when nothing matches, and
        /// string.Empty is returned only when the types could not be loaded.
        /// </summary>
        private string GetDocumentTypeFromScanID(string scanID)
        {
            if(_supportedDocumentTypes != null)
                return _supportedDocumentTypes.Where(b => b.ScanID == scanID && b.Folder == configHelper.GetConfig.X3Folder).Select(c => c.DocumentType).FirstOrDefault();
            else
            {
                LoadDocumentTypes();
                if(_supportedDocumentTypes != null)
                    return _supportedDocumentTypes.Where(b => b.ScanID == scanID && b.Folder == configHelper.GetConfig.X3Folder).Select(c => c.DocumentType).FirstOrDefault();
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// Requests document types from webAPI and blocks on resetEvent until MetadataComplete
        /// fires. The handler stores DocTypes when a response is present and sets the event either
        /// way, so the wait ends even without a response. Returns false when the request cannot be
        /// started or an exception occurs.
        /// </summary>
        private bool LoadDocumentTypes()
        {
            try
            {
                webAPI.MetadataComplete += (object a, EventArgs b) =>
                {
                    if (webAPI.metadataResponse != null)
                    {
                        _supportedDocumentTypes = webAPI.metadataResponse.DocTypes;
                    }

                    // Move on to the next process
                    resetEvent.Set();
                };

                // WaitOne has no timeout, so the calling thread waits until the completion handler
                // sets the event.
                if (webAPI.GetDocumentTypes())
                    resetEvent.WaitOne();
                else
                    return false;

                return true;
            }
            catch(Exception ex)
            {
                LogError(ex, "Exception occurred trying to load document types. Exception in LoadDocumentTypes method.");
                return false;
            }
        }

        /// <summary>
        /// Loads the x3 folder list the same way: X3FoldersComplete stores the response, sets
        /// resetEvent, and the caller waits on it. Shares resetEvent with LoadDocumentTypes, so the
        /// two must not run at the same time.
        /// </summary>
        private bool LoadX3Folders()
        {
            try
            {
                webAPI.X3FoldersComplete += (object a, EventArgs b) =>
                {
                    if (webAPI.x3FoldersResponse != null)
                    {
                        _x3Folders = webAPI.x3FoldersResponse.X3Folders;
                    }

                    // Move on to the next process
                    resetEvent.Set();
                };

                if (webAPI.GetX3Folders())
                {
                    resetEvent.WaitOne();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occurred trying to load X3 folders. Exception in LoadX3Folders method.");
                return false;
            }
        }

        /// <summary>
        /// Calls KillNTwainWrapper on the pipe client as the form closes, on every close path,
        /// before the form is gone.
        /// </summary>
        private void ScannerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _twainPipeClient.KillNTwainWrapper();
        }
    }
}
