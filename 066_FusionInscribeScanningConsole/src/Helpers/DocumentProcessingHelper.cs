/*
 * Holds the documents queued for upload, together with the WebAPI and HistoryHelper they are
 * processed with. Instance builds the object once from the first arguments it gets. Later calls
 * return that same object and ignore their arguments, so the list is shared until Clear empties
 * it.
 */
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Console.Models;
using System.Collections.Generic;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class DocumentProcessingHelper
    {
        List<DocumentUploadData> documents;

        static DocumentProcessingHelper instance;
        private WebAPI webAPI;
        private HistoryHelper historyHelper;

        public DocumentProcessingHelper(WebAPI _webAPI, HistoryHelper _historyHelper)
        {
            this.webAPI = _webAPI;
            this.historyHelper = _historyHelper;
            this.documents = new List<DocumentUploadData>();
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that add to it change the shared queue.
        /// </summary>
        public List<DocumentUploadData> Documents { get { return this.documents; } }
        public WebAPI WebAPI { get {  return this.webAPI; } }
        public HistoryHelper HistoryHelper { get {  return this.historyHelper;  } }

        public static DocumentProcessingHelper Instance(WebAPI _webAPI, HistoryHelper _historyHelper)
        {
            if (instance == null)
            {
                instance = new DocumentProcessingHelper(_webAPI, _historyHelper);
            }
            return instance;
        }

        public void AddDocument(DocumentUploadData document)
        {
            this.documents.Add(document);
        }

        public void Clear()
        {
            this.documents.Clear();
        }
    }
}
