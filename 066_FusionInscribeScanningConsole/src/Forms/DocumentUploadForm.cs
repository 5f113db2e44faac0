using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Helpers;
using Fusion.Inscribe.Scanning.Console.Models;
using Microsoft.Extensions.Logging;

namespace Fusion.Inscribe.Scanning.Console.Forms
{
    /// <summary>
    /// Uploads the documents that the upload worker prepared, one after the other, and shows each one's
    /// progress. With UseWS they go to the Inscribe server over its web socket, else they are posted to the
    /// archive's web address. An uploaded document's history record becomes UPLOADED (and is removed when
    /// history is cleared on upload); a failed one's becomes ERRORED.
    /// </summary>
    public partial class DocumentUploadForm : XtraForm
    {
        private readonly DocumentProcessingHelper documentProcessingHelper;
        private readonly ConfigHelper configHelper;
        private readonly LoggerHelper loggerHelper;
        private readonly BindingList<DocumentUploadRow> rows = new BindingList<DocumentUploadRow>();

        public DocumentUploadForm(DocumentProcessingHelper documentProcessingHelper, ConfigHelper configHelper, LoggerHelper loggerHelper)
        {
            InitializeComponent();

            this.documentProcessingHelper = documentProcessingHelper;
            this.configHelper = configHelper;
            // A null logger falls back to the shared instance.
            this.loggerHelper = loggerHelper ?? LoggerHelper.Instance();

            List<DocumentUploadData> documents = documentProcessingHelper.Documents;
            for (int i = 0; i < documents.Count; i++)
            {
                // Each document gets its list index as GridId, the same number as its row, so the
                // upload loop can find the row.
                documents[i].GridId = i;
                rows.Add(new DocumentUploadRow
                {
                    GridId = i,
                    TransactionRef = documents[i].Document?.DocumentRef,
                    DocumentType = documents[i].Document?.DocumentType,
                    Folder = documents[i].Folder,
                    DocStatus = documents[i].Status,
                    Progress = "0%"
                });
            }
            gridControl1.DataSource = rows;
            lblSummary.Text = string.Format("{0} document(s) to upload", rows.Count);
        }

        public IList<DocumentUploadRow> Rows => rows;

        private async void DocumentUploadForm_Shown(object sender, EventArgs e)
        {
            // Close stays disabled while documents upload.
            btnClose.Enabled = false;
            await UploadDocumentsAsync();
            btnClose.Enabled = true;
        }

        /// <summary>
        /// Uploads every pending document; returns how many were uploaded.
        /// </summary>
        public async Task<int> UploadDocumentsAsync()
        {
            int uploaded = 0;
            // The pending documents are copied to a list because their Status changes inside the
            // loop. Only Pending ones are sent, so a second call does not resend uploaded or
            // failed ones.
            foreach (DocumentUploadData document in documentProcessingHelper.Documents.Where(d => d.Status == "Pending").ToList())
            {
                DocumentUploadRow row = rows.First(r => r.GridId == document.GridId);
                SetRow(row, "Uploading", null, "50%");
                string errorMessage;
                try
                {
                    // UseWS is read for each document. An empty or null result means the upload
                    // succeeded.
                    errorMessage = configHelper.GetConfig.UseWS ? await UploadThroughWebSocketAsync(document) : UploadThroughWeb(document);
                }
                catch (Exception ex)
                {
                    loggerHelper.WriteLog(LogLevel.Error, ex, "Exception occurred uploading a document. Exception in UploadDocumentsAsync method.");
                    errorMessage = ex.Message;
                }

                HistoryHelper historyHelper = documentProcessingHelper.HistoryHelper;
                if (string.IsNullOrEmpty(errorMessage))
                {
                    uploaded++;
                    document.Status = "Uploaded";
                    historyHelper.UpdateRecordStatus(document.HistoryRowID, HistoryStatus.UPLOADED);
                    if (ClearHistoryItem.OnUpload.Equals(configHelper.GetConfig.ClearHistroy))
                    {
                        HistoryRecord record = historyHelper.GetRecordWithID(document.HistoryRowID);
                        if (record != null) historyHelper.DeleteHistoryRecord(record, out errorMessage);
                    }
                    SetRow(row, document.Status, string.Empty, "100%");
                }
                else
                {
                    document.Status = "Failed";
                    document.Message = errorMessage;
                    historyHelper.UpdateRecordStatus(document.HistoryRowID, HistoryStatus.ERRORED);
                    // A failed document's progress goes back to 0%.
                    SetRow(row, document.Status, errorMessage, "0%");
                }
            }
            lblSummary.Text = string.Format("{0} of {1} document(s) uploaded", uploaded, rows.Count);
            return uploaded;
        }

        /// <summary>
        /// Sends the document to the Inscribe server and waits for its answer to this request's ID.
        /// </summary>
        private async Task<string> UploadThroughWebSocketAsync(DocumentUploadData document)
        {
            WebAPI webAPI = documentProcessingHelper.WebAPI;
            // The handler completes this task only for an answer whose ID equals document.ID.
            // TrySetResult lets a repeated answer pass without throwing.
            var answer = new TaskCompletionSource<UploadCompleteEventArgs>();
            EventHandler handler = (s, e) =>
            {
                if (e is UploadCompleteEventArgs upload && upload.ID == document.ID) answer.TrySetResult(upload);
            };
            webAPI.UploadComplete += handler;
            try
            {
                // An empty ID means nothing was sent, and no answer is awaited.
                document.ID = webAPI.UploadDocument(document.Document, document.Data, document.MetaData, document.Folder);
                if (string.IsNullOrEmpty(document.ID))
                    return "Not connected to Inscribe server. Unable to upload.";
                // This waits until the matching UploadComplete arrives.
                UploadCompleteEventArgs result = await answer.Task;
                return result.isValid ? string.Empty : "The Inscribe server refused the document.";
            }
            finally
            {
                // Unsubscribing in finally keeps one handler per pending upload, whatever the
                // outcome.
                webAPI.UploadComplete -= handler;
            }
        }

        private string UploadThroughWeb(DocumentUploadData document)
        {
            // The weburl setting is the target address. An empty errorMessage means success.
            new InscribeAPI().UploadDocument(ConfigurationManager.AppSettings.Get("weburl"), document, out string errorMessage);
            return errorMessage;
        }

        private void SetRow(DocumentUploadRow row, string status, string message, string progress)
        {
            row.DocStatus = status;
            // A null message keeps the row's earlier message; an empty one clears it.
            if (message != null) row.Message = message;
            row.Progress = progress;
            // ResetItem raises ListChanged for this row, so the grid shows the new values.
            rows.ResetItem(rows.IndexOf(row));
        }
    }
}
