namespace JalraRex.Kendox5 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DocumentClient : System.ServiceModel.ClientBase<Document>, Document {
        
        public DocumentClient() {
        }
        
        public DocumentClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DocumentContract GetDocument(string connectionId, string documentId) {
            return base.Channel.GetDocument(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> GetDocumentAsync(string connectionId, string documentId) {
            return base.Channel.GetDocumentAsync(connectionId, documentId);
        }
        
        public void DeleteDocument(string connectionId, string documentId, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles) {
            base.Channel.DeleteDocument(connectionId, documentId, ignoreRecycleBin, doNotDeletePhysicalFiles);
        }
        
        public System.Threading.Tasks.Task DeleteDocumentAsync(string connectionId, string documentId, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles) {
            return base.Channel.DeleteDocumentAsync(connectionId, documentId, ignoreRecycleBin, doNotDeletePhysicalFiles);
        }
        
        public string[] DeleteDocuments(string connectionId, string[] documentIds, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles) {
            return base.Channel.DeleteDocuments(connectionId, documentIds, ignoreRecycleBin, doNotDeletePhysicalFiles);
        }
        
        public System.Threading.Tasks.Task<string[]> DeleteDocumentsAsync(string connectionId, string[] documentIds, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles) {
            return base.Channel.DeleteDocumentsAsync(connectionId, documentIds, ignoreRecycleBin, doNotDeletePhysicalFiles);
        }
        
        public DocumentContract MoveDocument(string connectionId, string documentId, string newInfoStoreId, bool doNotDeleteFiles, bool doNotMoveFilesPhysically) {
            return base.Channel.MoveDocument(connectionId, documentId, newInfoStoreId, doNotDeleteFiles, doNotMoveFilesPhysically);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> MoveDocumentAsync(string connectionId, string documentId, string newInfoStoreId, bool doNotDeleteFiles, bool doNotMoveFilesPhysically) {
            return base.Channel.MoveDocumentAsync(connectionId, documentId, newInfoStoreId, doNotDeleteFiles, doNotMoveFilesPhysically);
        }
        
        public DocumentContract CreateDocumentComplex(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CreateDocumentOptionsContract options) {
            return base.Channel.CreateDocumentComplex(connectionId, document, documentFileParameter, options);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> CreateDocumentComplexAsync(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CreateDocumentOptionsContract options) {
            return base.Channel.CreateDocumentComplexAsync(connectionId, document, documentFileParameter, options);
        }
        
        public int GetAccessLogItemsCount(string connectionId, string documentId) {
            return base.Channel.GetAccessLogItemsCount(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<int> GetAccessLogItemsCountAsync(string connectionId, string documentId) {
            return base.Channel.GetAccessLogItemsCountAsync(connectionId, documentId);
        }
        
        public AccessLogItemContract[] GetAccessLogItems(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetAccessLogItems(connectionId, documentId, startIndex, endIndex);
        }
        
        public System.Threading.Tasks.Task<AccessLogItemContract[]> GetAccessLogItemsAsync(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetAccessLogItemsAsync(connectionId, documentId, startIndex, endIndex);
        }
        
        public void AddAccessLogEntry(string connectionId, string documentId, string accessTypeEnum) {
            base.Channel.AddAccessLogEntry(connectionId, documentId, accessTypeEnum);
        }
        
        public System.Threading.Tasks.Task AddAccessLogEntryAsync(string connectionId, string documentId, string accessTypeEnum) {
            return base.Channel.AddAccessLogEntryAsync(connectionId, documentId, accessTypeEnum);
        }
        
        public int GetChangeLogItemsCount(string connectionId, string documentId) {
            return base.Channel.GetChangeLogItemsCount(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<int> GetChangeLogItemsCountAsync(string connectionId, string documentId) {
            return base.Channel.GetChangeLogItemsCountAsync(connectionId, documentId);
        }
        
        public ChangeLogItemContract[] GetChangeLogItems(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetChangeLogItems(connectionId, documentId, startIndex, endIndex);
        }
        
        public System.Threading.Tasks.Task<ChangeLogItemContract[]> GetChangeLogItemsAsync(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetChangeLogItemsAsync(connectionId, documentId, startIndex, endIndex);
        }
        
        public int GetVersionListItemsCount(string connectionId, string documentId) {
            return base.Channel.GetVersionListItemsCount(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<int> GetVersionListItemsCountAsync(string connectionId, string documentId) {
            return base.Channel.GetVersionListItemsCountAsync(connectionId, documentId);
        }
        
        public VersionItemContract[] GetVersionListItems(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetVersionListItems(connectionId, documentId, startIndex, endIndex);
        }
        
        public System.Threading.Tasks.Task<VersionItemContract[]> GetVersionListItemsAsync(string connectionId, string documentId, int startIndex, int endIndex) {
            return base.Channel.GetVersionListItemsAsync(connectionId, documentId, startIndex, endIndex);
        }
        
        public DocumentContract GetDocumentVersion(string connectionId, string documentId, string versionId) {
            return base.Channel.GetDocumentVersion(connectionId, documentId, versionId);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> GetDocumentVersionAsync(string connectionId, string documentId, string versionId) {
            return base.Channel.GetDocumentVersionAsync(connectionId, documentId, versionId);
        }
        
        public void RemoveDocumentVersion(string connectionId, string documentId, string versionId) {
            base.Channel.RemoveDocumentVersion(connectionId, documentId, versionId);
        }
        
        public System.Threading.Tasks.Task RemoveDocumentVersionAsync(string connectionId, string documentId, string versionId) {
            return base.Channel.RemoveDocumentVersionAsync(connectionId, documentId, versionId);
        }
        
        public string GetDocumentFulltext(string connectionId, string documentId, string versionId) {
            return base.Channel.GetDocumentFulltext(connectionId, documentId, versionId);
        }
        
        public System.Threading.Tasks.Task<string> GetDocumentFulltextAsync(string connectionId, string documentId, string versionId) {
            return base.Channel.GetDocumentFulltextAsync(connectionId, documentId, versionId);
        }
        
        public DocumentContract UpdateDocumentComplex(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CheckInParameterContract checkInParameter) {
            return base.Channel.UpdateDocumentComplex(connectionId, document, documentFileParameter, checkInParameter);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> UpdateDocumentComplexAsync(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CheckInParameterContract checkInParameter) {
            return base.Channel.UpdateDocumentComplexAsync(connectionId, document, documentFileParameter, checkInParameter);
        }
        
        public void UndoCheckOutDocument(string connectionId, string documentId) {
            base.Channel.UndoCheckOutDocument(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task UndoCheckOutDocumentAsync(string connectionId, string documentId) {
            return base.Channel.UndoCheckOutDocumentAsync(connectionId, documentId);
        }
        
        public void CheckOutDocument(string connectionId, string documentId) {
            base.Channel.CheckOutDocument(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task CheckOutDocumentAsync(string connectionId, string documentId) {
            return base.Channel.CheckOutDocumentAsync(connectionId, documentId);
        }
        
        public LinkInfoContract[] GetDocumentLinks(string connectionId, string documentId) {
            return base.Channel.GetDocumentLinks(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<LinkInfoContract[]> GetDocumentLinksAsync(string connectionId, string documentId) {
            return base.Channel.GetDocumentLinksAsync(connectionId, documentId);
        }
        
        public void AddLinkToDocument(string connectionId, string documentId, string targetId) {
            base.Channel.AddLinkToDocument(connectionId, documentId, targetId);
        }
        
        public System.Threading.Tasks.Task AddLinkToDocumentAsync(string connectionId, string documentId, string targetId) {
            return base.Channel.AddLinkToDocumentAsync(connectionId, documentId, targetId);
        }
        
        public void DeleteLinkFromDocument(string connectionId, string documentId, string targetId) {
            base.Channel.DeleteLinkFromDocument(connectionId, documentId, targetId);
        }
        
        public System.Threading.Tasks.Task DeleteLinkFromDocumentAsync(string connectionId, string documentId, string targetId) {
            return base.Channel.DeleteLinkFromDocumentAsync(connectionId, documentId, targetId);
        }
        
        public DocumentContract CreateDocument(string connectionId, DocumentContract document, string fileId, CreateDocumentOptionsContract options) {
            return base.Channel.CreateDocument(connectionId, document, fileId, options);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> CreateDocumentAsync(string connectionId, DocumentContract document, string fileId, CreateDocumentOptionsContract options) {
            return base.Channel.CreateDocumentAsync(connectionId, document, fileId, options);
        }
        
        public DocumentContract UpdateDocument(string connectionId, DocumentContract document, string fileId, CheckInParameterContract checkInParameter) {
            return base.Channel.UpdateDocument(connectionId, document, fileId, checkInParameter);
        }
        
        public System.Threading.Tasks.Task<DocumentContract> UpdateDocumentAsync(string connectionId, DocumentContract document, string fileId, CheckInParameterContract checkInParameter) {
            return base.Channel.UpdateDocumentAsync(connectionId, document, fileId, checkInParameter);
        }
        
        public DocumentContract[] GetDocuments(string connectionId, string[] documentIds) {
            return base.Channel.GetDocuments(connectionId, documentIds);
        }
        
        public System.Threading.Tasks.Task<DocumentContract[]> GetDocumentsAsync(string connectionId, string[] documentIds) {
            return base.Channel.GetDocumentsAsync(connectionId, documentIds);
        }
        
        public void UpdateDocumentFulltext(string connectionId, string documentId, string fulltext, string[] autoSuggestWords, string[] fulltextPropertyWords) {
            base.Channel.UpdateDocumentFulltext(connectionId, documentId, fulltext, autoSuggestWords, fulltextPropertyWords);
        }
        
        public System.Threading.Tasks.Task UpdateDocumentFulltextAsync(string connectionId, string documentId, string fulltext, string[] autoSuggestWords, string[] fulltextPropertyWords) {
            return base.Channel.UpdateDocumentFulltextAsync(connectionId, documentId, fulltext, autoSuggestWords, fulltextPropertyWords);
        }
        
        public void RemoveDocumentAnalyzerStatus(string connectionId, string documentId) {
            base.Channel.RemoveDocumentAnalyzerStatus(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task RemoveDocumentAnalyzerStatusAsync(string connectionId, string documentId) {
            return base.Channel.RemoveDocumentAnalyzerStatusAsync(connectionId, documentId);
        }
        
        public void SetDocumentAnalyzerStatus(string connectionId, string documentId, int status) {
            base.Channel.SetDocumentAnalyzerStatus(connectionId, documentId, status);
        }
        
        public System.Threading.Tasks.Task SetDocumentAnalyzerStatusAsync(string connectionId, string documentId, int status) {
            return base.Channel.SetDocumentAnalyzerStatusAsync(connectionId, documentId, status);
        }
        
        public void SetDocumentPageCount(string connectionId, string documentId, string renditionId, int pageCount) {
            base.Channel.SetDocumentPageCount(connectionId, documentId, renditionId, pageCount);
        }
        
        public System.Threading.Tasks.Task SetDocumentPageCountAsync(string connectionId, string documentId, string renditionId, int pageCount) {
            return base.Channel.SetDocumentPageCountAsync(connectionId, documentId, renditionId, pageCount);
        }
        
        public void RemoveThumbnails(string connectionId, string documentId) {
            base.Channel.RemoveThumbnails(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task RemoveThumbnailsAsync(string connectionId, string documentId) {
            return base.Channel.RemoveThumbnailsAsync(connectionId, documentId);
        }
        
        public void AddThumbnails(string connectionId, string documentId, string renditionId, string[] fileIds) {
            base.Channel.AddThumbnails(connectionId, documentId, renditionId, fileIds);
        }
        
        public System.Threading.Tasks.Task AddThumbnailsAsync(string connectionId, string documentId, string renditionId, string[] fileIds) {
            return base.Channel.AddThumbnailsAsync(connectionId, documentId, renditionId, fileIds);
        }
        
        public void VerifyDocumentIntegrity(string connectionId, string documentId, string versionId) {
            base.Channel.VerifyDocumentIntegrity(connectionId, documentId, versionId);
        }
        
        public System.Threading.Tasks.Task VerifyDocumentIntegrityAsync(string connectionId, string documentId, string versionId) {
            return base.Channel.VerifyDocumentIntegrityAsync(connectionId, documentId, versionId);
        }
        
        public bool ValidateDocumentSignature(string connectionId, string documentId, string versionId, string documentDataId, string renditionId) {
            return base.Channel.ValidateDocumentSignature(connectionId, documentId, versionId, documentDataId, renditionId);
        }
        
        public System.Threading.Tasks.Task<bool> ValidateDocumentSignatureAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId) {
            return base.Channel.ValidateDocumentSignatureAsync(connectionId, documentId, versionId, documentDataId, renditionId);
        }
        
        public void RemoveDocumentContent(string connectionId, string documentId) {
            base.Channel.RemoveDocumentContent(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task RemoveDocumentContentAsync(string connectionId, string documentId) {
            return base.Channel.RemoveDocumentContentAsync(connectionId, documentId);
        }
        
        public DocumentShareContract CreateDocumentShare(string connectionId, DocumentShareContract documentShare) {
            return base.Channel.CreateDocumentShare(connectionId, documentShare);
        }
        
        public System.Threading.Tasks.Task<DocumentShareContract> CreateDocumentShareAsync(string connectionId, DocumentShareContract documentShare) {
            return base.Channel.CreateDocumentShareAsync(connectionId, documentShare);
        }
        
        public DocumentShareContract[] GetDocumentShares(string connectionId, string tempAccessDefinitionFilter) {
            return base.Channel.GetDocumentShares(connectionId, tempAccessDefinitionFilter);
        }
        
        public System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesAsync(string connectionId, string tempAccessDefinitionFilter) {
            return base.Channel.GetDocumentSharesAsync(connectionId, tempAccessDefinitionFilter);
        }
        
        public DocumentShareContract[] GetDocumentSharesForCurrentUser(string connectionId) {
            return base.Channel.GetDocumentSharesForCurrentUser(connectionId);
        }
        
        public System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesForCurrentUserAsync(string connectionId) {
            return base.Channel.GetDocumentSharesForCurrentUserAsync(connectionId);
        }
        
        public void DeleteDocumentShare(string connectionId, string documentShareId) {
            base.Channel.DeleteDocumentShare(connectionId, documentShareId);
        }
        
        public System.Threading.Tasks.Task DeleteDocumentShareAsync(string connectionId, string documentShareId) {
            return base.Channel.DeleteDocumentShareAsync(connectionId, documentShareId);
        }
        
        public DocumentShareContract[] GetDocumentSharesCreatedByCurrentUser(string connectionId) {
            return base.Channel.GetDocumentSharesCreatedByCurrentUser(connectionId);
        }
        
        public System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesCreatedByCurrentUserAsync(string connectionId) {
            return base.Channel.GetDocumentSharesCreatedByCurrentUserAsync(connectionId);
        }
        
        public DocumentShareContract UpdateDocumentShare(string connectionId, DocumentShareContract documentShare) {
            return base.Channel.UpdateDocumentShare(connectionId, documentShare);
        }
        
        public System.Threading.Tasks.Task<DocumentShareContract> UpdateDocumentShareAsync(string connectionId, DocumentShareContract documentShare) {
            return base.Channel.UpdateDocumentShareAsync(connectionId, documentShare);
        }
        
        public void RebuildDocumentIndex(string connectionId, string documentId) {
            base.Channel.RebuildDocumentIndex(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task RebuildDocumentIndexAsync(string connectionId, string documentId) {
            return base.Channel.RebuildDocumentIndexAsync(connectionId, documentId);
        }
        
        public void AddReadingList(string connectionId, string documentId, string[] userIds) {
            base.Channel.AddReadingList(connectionId, documentId, userIds);
        }
        
        public System.Threading.Tasks.Task AddReadingListAsync(string connectionId, string documentId, string[] userIds) {
            return base.Channel.AddReadingListAsync(connectionId, documentId, userIds);
        }
        
        public void RemoveReadingList(string connectionId, string documentId, string[] userIds) {
            base.Channel.RemoveReadingList(connectionId, documentId, userIds);
        }
        
        public System.Threading.Tasks.Task RemoveReadingListAsync(string connectionId, string documentId, string[] userIds) {
            return base.Channel.RemoveReadingListAsync(connectionId, documentId, userIds);
        }
        
        public void ResetReceiptList(string connectionId, string documentId) {
            base.Channel.ResetReceiptList(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task ResetReceiptListAsync(string connectionId, string documentId) {
            return base.Channel.ResetReceiptListAsync(connectionId, documentId);
        }
        
        public void SetReadReceipt(string connectionId, string documentId, bool hasRead) {
            base.Channel.SetReadReceipt(connectionId, documentId, hasRead);
        }
        
        public System.Threading.Tasks.Task SetReadReceiptAsync(string connectionId, string documentId, bool hasRead) {
            return base.Channel.SetReadReceiptAsync(connectionId, documentId, hasRead);
        }
    }
}
