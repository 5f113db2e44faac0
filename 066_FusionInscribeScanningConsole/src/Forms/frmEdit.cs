using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;
using Microsoft.Extensions.Logging;

namespace Fusion.Inscribe.Scanning.Console.Forms
{
    /// <summary>
    /// Edits a scanned document: its type, reference and X3 folder (checked against the Inscribe server on
    /// request), and splits the checked pages off into a new document. The result is OK once anything was
    /// saved.
    /// </summary>
    public partial class frmEdit : XtraForm
    {
        private readonly HistoryRecord historyRecord;
        private readonly List<DocumentRecord> documents;
        private readonly HistoryHelper historyHelper;
        private readonly string userName;
        private readonly WebAPI webAPI;
        private readonly LoggerHelper loggerHelper;

        public frmEdit(HistoryRecord historyRecord, List<DocumentRecord> documents, HistoryHelper historyHelper, string userName, WebAPI webAPI,
            List<DocTypes> documentTypes, List<string> x3Folders, LoggerHelper loggerHelper)
        {
            InitializeComponent();

            this.historyRecord = historyRecord;
            // Pages are sorted by number once here, so a list index, a checked index and an index
            // into documents all name the same page.
            this.documents = documents.OrderBy(d => d.PageNumber).ToList();
            this.historyHelper = historyHelper;
            this.userName = userName;
            this.webAPI = webAPI;
            this.loggerHelper = loggerHelper;

            // Null lists count as empty, and a repeated type name is listed only once.
            cmbDocumentType.Properties.Items.AddRange((documentTypes ?? new List<DocTypes>()).Select(t => t.DocumentType).Distinct().ToArray());
            cmbFolder.Properties.Items.AddRange((x3Folders ?? new List<string>()).ToArray());
            cmbDocumentType.Text = historyRecord.DocumentType;
            cmbFolder.Text = historyRecord.X3Folder;
            txtReference.Text = historyRecord.TransactionRef;
            txtBarcode.Text = historyRecord.BarCodeValue;
            foreach (DocumentRecord page in this.documents)
                lstPages.Items.Add("Page " + page.PageNumber);
            // Selecting the first page shows its preview straight away.
            if (lstPages.Items.Count > 0) lstPages.SelectedIndex = 0;
        }

        /// <summary>
        /// Saves the type, reference and folder on the history record and on the document's header page.
        /// </summary>
        public bool SaveChanges(out string errorMessage)
        {
            historyRecord.DocumentType = cmbDocumentType.Text;
            historyRecord.TransactionRef = txtReference.Text;
            historyRecord.X3Folder = cmbFolder.Text;

            // Falls back to the lowest-numbered page when no page is marked as the header. This
            // throws if the document has no pages.
            DocumentRecord header = documents.FirstOrDefault(d => d.Type == DocumentRecordType.HEADER) ?? documents.First();
            header.DocumentType = cmbDocumentType.Text;
            header.DocumentReference = txtReference.Text;
            header.Folder = cmbFolder.Text;
            return historyHelper.UpdateRecord(historyRecord, header, out errorMessage);
        }

        /// <summary>
        /// Moves the checked pages into a new document, numbered from 1 with the first as its header; the
        /// pages left behind are numbered from 1 again, the first of them the header.
        /// </summary>
        public bool SplitCheckedPages(out HistoryRecord newRecord, out string errorMessage)
        {
            newRecord = null;
            // Checked indices line up with documents because lstPages was filled in the same
            // order.
            var moved = lstPages.CheckedIndices.Cast<int>().OrderBy(i => i).Select(i => documents[i]).ToList();
            var kept = documents.Except(moved).ToList();
            // Both guards are needed: a split must move at least one page and leave at least one
            // behind.
            if (moved.Count == 0 || kept.Count == 0)
            {
                errorMessage = "Check the pages to split off, leaving at least one page.";
                return false;
            }

            // The moved pages are renumbered in memory before the split. If the split fails they
            // keep these values, while the kept pages stay unchanged.
            for (int i = 0; i < moved.Count; i++)
            {
                moved[i].PageNumber = i + 1;
                moved[i].Type = DocumentRecordType.PAGE;
            }
            if (!historyHelper.SplitDocumentData(moved, userName, out newRecord, out errorMessage))
                return false;

            // The kept pages are renumbered only after the new document exists. For example,
            // keeping pages 2 and 4 of 4 makes them 1 (header) and 2.
            for (int i = 0; i < kept.Count; i++)
            {
                kept[i].PageNumber = i + 1;
                kept[i].Type = i == 0 ? DocumentRecordType.HEADER : DocumentRecordType.PAGE;
                // Each page is saved on its own, so a failure here leaves the pages before it
                // already saved.
                if (!historyHelper.UpdateRecord(historyRecord, kept[i], out errorMessage))
                    return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveChanges(out string errorMessage))
                DialogResult = DialogResult.OK;
            else
                XtraMessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            if (SplitCheckedPages(out HistoryRecord newRecord, out string errorMessage))
                DialogResult = DialogResult.OK;
            else
                XtraMessageBox.Show(errorMessage, "Split", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// This is an async void handler, so every exception must be caught here; none can reach a
        /// caller.
        /// </summary>
        private async void btnValidate_Click(object sender, EventArgs e)
        {
            try
            {
                ValidationResponse response = await webAPI.ValidateDocumentAsync(txtReference.Text, cmbDocumentType.Text);
                string text = response.isValid ? "The document is valid." : "The document is not valid." + (string.IsNullOrEmpty(response.Message) ? string.Empty : " " + response.Message);
                XtraMessageBox.Show(text, "Validate", MessageBoxButtons.OK, response.isValid ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                loggerHelper.WriteLog(LogLevel.Error, ex, "Exception occurred validating a document. Exception in btnValidate_Click method.");
                XtraMessageBox.Show("Error validating the document.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lstPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lstPages.SelectedIndex;
            Image previous = picPage.Image;
            // The stream is left open because the Bitmap needs it for its whole lifetime. The old
            // image is disposed only after the new one is shown.
            picPage.Image = index >= 0 && documents[index].Image != null ? new Bitmap(new MemoryStream(documents[index].Image)) : null;
            previous?.Dispose();
        }
    }
}
