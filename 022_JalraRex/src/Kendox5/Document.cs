namespace JalraRex.Kendox5 {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Document")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface Document {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract GetDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentResponse")]
        System.Threading.Tasks.Task<DocumentContract> GetDocumentAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/DeleteDocumentServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="ignoreRecycleBin")] bool ignoreRecycleBin, [System.ServiceModel.MessageParameterAttribute(Name="doNotDeletePhysicalFiles")] bool doNotDeletePhysicalFiles);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentResponse")]
        System.Threading.Tasks.Task DeleteDocumentAsync(string connectionId, string documentId, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocuments", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/DeleteDocumentsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string[] DeleteDocuments([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentIds")] [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=true)] string[] documentIds, [System.ServiceModel.MessageParameterAttribute(Name="ignoreRecycleBin")] bool ignoreRecycleBin, [System.ServiceModel.MessageParameterAttribute(Name="doNotDeletePhysicalFiles")] bool doNotDeletePhysicalFiles);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocuments", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentsResponse")]
        System.Threading.Tasks.Task<string[]> DeleteDocumentsAsync(string connectionId, string[] documentIds, bool ignoreRecycleBin, bool doNotDeletePhysicalFiles);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/MoveDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/MoveDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/MoveDocumentServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract MoveDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="newInfoStoreId")] string newInfoStoreId, [System.ServiceModel.MessageParameterAttribute(Name="doNotDeleteFiles")] bool doNotDeleteFiles, [System.ServiceModel.MessageParameterAttribute(Name="doNotMoveFilesPhysically")] bool doNotMoveFilesPhysically);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/MoveDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/MoveDocumentResponse")]
        System.Threading.Tasks.Task<DocumentContract> MoveDocumentAsync(string connectionId, string documentId, string newInfoStoreId, bool doNotDeleteFiles, bool doNotMoveFilesPhysically);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocumentComplex", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentComplexResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/CreateDocumentComplexServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract CreateDocumentComplex([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="document")] DocumentContract document, [System.ServiceModel.MessageParameterAttribute(Name="documentFileParameter")] DocumentFileParameterContract documentFileParameter, [System.ServiceModel.MessageParameterAttribute(Name="options")] CreateDocumentOptionsContract options);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocumentComplex", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentComplexResponse")]
        System.Threading.Tasks.Task<DocumentContract> CreateDocumentComplexAsync(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CreateDocumentOptionsContract options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsCountServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        int GetAccessLogItemsCount([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsCountResponse")]
        System.Threading.Tasks.Task<int> GetAccessLogItemsCountAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        AccessLogItemContract[] GetAccessLogItems([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="startIndex")] int startIndex, [System.ServiceModel.MessageParameterAttribute(Name="endIndex")] int endIndex);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetAccessLogItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetAccessLogItemsResponse")]
        System.Threading.Tasks.Task<AccessLogItemContract[]> GetAccessLogItemsAsync(string connectionId, string documentId, int startIndex, int endIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddAccessLogEntry", ReplyAction="http://www.kendox.com/InfoShare/Document/AddAccessLogEntryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/AddAccessLogEntryServiceExceptionFau" +
            "lt", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void AddAccessLogEntry([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="accessTypeEnum")] string accessTypeEnum);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddAccessLogEntry", ReplyAction="http://www.kendox.com/InfoShare/Document/AddAccessLogEntryResponse")]
        System.Threading.Tasks.Task AddAccessLogEntryAsync(string connectionId, string documentId, string accessTypeEnum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsCountServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        int GetChangeLogItemsCount([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsCountResponse")]
        System.Threading.Tasks.Task<int> GetChangeLogItemsCountAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsServiceException" +
            "Fault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        ChangeLogItemContract[] GetChangeLogItems([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="startIndex")] int startIndex, [System.ServiceModel.MessageParameterAttribute(Name="endIndex")] int endIndex);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetChangeLogItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetChangeLogItemsResponse")]
        System.Threading.Tasks.Task<ChangeLogItemContract[]> GetChangeLogItemsAsync(string connectionId, string documentId, int startIndex, int endIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetVersionListItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetVersionListItemsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetVersionListItemsCountServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        int GetVersionListItemsCount([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetVersionListItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Document/GetVersionListItemsCountResponse")]
        System.Threading.Tasks.Task<int> GetVersionListItemsCountAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetVersionListItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetVersionListItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetVersionListItemsServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        VersionItemContract[] GetVersionListItems([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="startIndex")] int startIndex, [System.ServiceModel.MessageParameterAttribute(Name="endIndex")] int endIndex);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetVersionListItems", ReplyAction="http://www.kendox.com/InfoShare/Document/GetVersionListItemsResponse")]
        System.Threading.Tasks.Task<VersionItemContract[]> GetVersionListItemsAsync(string connectionId, string documentId, int startIndex, int endIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentVersion", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentVersionServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract GetDocumentVersion([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="versionId")] string versionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentVersion", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentVersionResponse")]
        System.Threading.Tasks.Task<DocumentContract> GetDocumentVersionAsync(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentVersion", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentVersionServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveDocumentVersion([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="versionId")] string versionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentVersion", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentVersionResponse")]
        System.Threading.Tasks.Task RemoveDocumentVersionAsync(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentFulltext", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentFulltextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentFulltextServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string GetDocumentFulltext([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="versionId")] string versionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentFulltext", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentFulltextResponse")]
        System.Threading.Tasks.Task<string> GetDocumentFulltextAsync(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentComplex", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentComplexResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentComplexServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract UpdateDocumentComplex([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="document")] DocumentContract document, [System.ServiceModel.MessageParameterAttribute(Name="documentFileParameter")] DocumentFileParameterContract documentFileParameter, [System.ServiceModel.MessageParameterAttribute(Name="checkInParameter")] CheckInParameterContract checkInParameter);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentComplex", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentComplexResponse")]
        System.Threading.Tasks.Task<DocumentContract> UpdateDocumentComplexAsync(string connectionId, DocumentContract document, DocumentFileParameterContract documentFileParameter, CheckInParameterContract checkInParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UndoCheckOutDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/UndoCheckOutDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/UndoCheckOutDocumentServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void UndoCheckOutDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UndoCheckOutDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/UndoCheckOutDocumentResponse")]
        System.Threading.Tasks.Task UndoCheckOutDocumentAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CheckOutDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/CheckOutDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/CheckOutDocumentServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void CheckOutDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CheckOutDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/CheckOutDocumentResponse")]
        System.Threading.Tasks.Task CheckOutDocumentAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentLinks", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentLinksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentLinksServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        LinkInfoContract[] GetDocumentLinks([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentLinks", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentLinksResponse")]
        System.Threading.Tasks.Task<LinkInfoContract[]> GetDocumentLinksAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddLinkToDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/AddLinkToDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/AddLinkToDocumentServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void AddLinkToDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="targetId")] string targetId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddLinkToDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/AddLinkToDocumentResponse")]
        System.Threading.Tasks.Task AddLinkToDocumentAsync(string connectionId, string documentId, string targetId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteLinkFromDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteLinkFromDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/DeleteLinkFromDocumentServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteLinkFromDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="targetId")] string targetId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteLinkFromDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteLinkFromDocumentResponse")]
        System.Threading.Tasks.Task DeleteLinkFromDocumentAsync(string connectionId, string documentId, string targetId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/CreateDocumentServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract CreateDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="document")] DocumentContract document, [System.ServiceModel.MessageParameterAttribute(Name="fileId")] string fileId, [System.ServiceModel.MessageParameterAttribute(Name="options")] CreateDocumentOptionsContract options);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentResponse")]
        System.Threading.Tasks.Task<DocumentContract> CreateDocumentAsync(string connectionId, DocumentContract document, string fileId, CreateDocumentOptionsContract options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract UpdateDocument([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="document")] DocumentContract document, [System.ServiceModel.MessageParameterAttribute(Name="fileId")] string fileId, [System.ServiceModel.MessageParameterAttribute(Name="checkInParameter")] CheckInParameterContract checkInParameter);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocument", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentResponse")]
        System.Threading.Tasks.Task<DocumentContract> UpdateDocumentAsync(string connectionId, DocumentContract document, string fileId, CheckInParameterContract checkInParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocuments", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentsServiceExceptionFau" +
            "lt", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentContract[] GetDocuments([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentIds")] string[] documentIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocuments", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentsResponse")]
        System.Threading.Tasks.Task<DocumentContract[]> GetDocumentsAsync(string connectionId, string[] documentIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentFulltext", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentFulltextResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentFulltextServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void UpdateDocumentFulltext([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="fulltext")] string fulltext, [System.ServiceModel.MessageParameterAttribute(Name="autoSuggestWords")] string[] autoSuggestWords, [System.ServiceModel.MessageParameterAttribute(Name="fulltextPropertyWords")] string[] fulltextPropertyWords);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentFulltext", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentFulltextResponse")]
        System.Threading.Tasks.Task UpdateDocumentFulltextAsync(string connectionId, string documentId, string fulltext, string[] autoSuggestWords, string[] fulltextPropertyWords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentAnalyzerStatus", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentAnalyzerStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentAnalyzerStatusServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveDocumentAnalyzerStatus([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentAnalyzerStatus", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentAnalyzerStatusResponse")]
        System.Threading.Tasks.Task RemoveDocumentAnalyzerStatusAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetDocumentAnalyzerStatus", ReplyAction="http://www.kendox.com/InfoShare/Document/SetDocumentAnalyzerStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/SetDocumentAnalyzerStatusServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void SetDocumentAnalyzerStatus([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="status")] int status);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetDocumentAnalyzerStatus", ReplyAction="http://www.kendox.com/InfoShare/Document/SetDocumentAnalyzerStatusResponse")]
        System.Threading.Tasks.Task SetDocumentAnalyzerStatusAsync(string connectionId, string documentId, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetDocumentPageCount", ReplyAction="http://www.kendox.com/InfoShare/Document/SetDocumentPageCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/SetDocumentPageCountServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void SetDocumentPageCount([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="renditionId")] string renditionId, [System.ServiceModel.MessageParameterAttribute(Name="pageCount")] int pageCount);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetDocumentPageCount", ReplyAction="http://www.kendox.com/InfoShare/Document/SetDocumentPageCountResponse")]
        System.Threading.Tasks.Task SetDocumentPageCountAsync(string connectionId, string documentId, string renditionId, int pageCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveThumbnails", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveThumbnailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RemoveThumbnailsServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveThumbnails([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveThumbnails", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveThumbnailsResponse")]
        System.Threading.Tasks.Task RemoveThumbnailsAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddThumbnails", ReplyAction="http://www.kendox.com/InfoShare/Document/AddThumbnailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/AddThumbnailsServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void AddThumbnails([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="renditionId")] string renditionId, [System.ServiceModel.MessageParameterAttribute(Name="fileIds")] string[] fileIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddThumbnails", ReplyAction="http://www.kendox.com/InfoShare/Document/AddThumbnailsResponse")]
        System.Threading.Tasks.Task AddThumbnailsAsync(string connectionId, string documentId, string renditionId, string[] fileIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/VerifyDocumentIntegrity", ReplyAction="http://www.kendox.com/InfoShare/Document/VerifyDocumentIntegrityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/VerifyDocumentIntegrityServiceE" +
            "xceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void VerifyDocumentIntegrity([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="versionId")] string versionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/VerifyDocumentIntegrity", ReplyAction="http://www.kendox.com/InfoShare/Document/VerifyDocumentIntegrityResponse")]
        System.Threading.Tasks.Task VerifyDocumentIntegrityAsync(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/ValidateDocumentSignature", ReplyAction="http://www.kendox.com/InfoShare/Document/ValidateDocumentSignatureResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/ValidateDocumentSignatureService" +
            "ExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        bool ValidateDocumentSignature([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="versionId")] string versionId, [System.ServiceModel.MessageParameterAttribute(Name="documentDataId")] string documentDataId, [System.ServiceModel.MessageParameterAttribute(Name="renditionId")] string renditionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/ValidateDocumentSignature", ReplyAction="http://www.kendox.com/InfoShare/Document/ValidateDocumentSignatureResponse")]
        System.Threading.Tasks.Task<bool> ValidateDocumentSignatureAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentContent", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentContentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentContentServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveDocumentContent([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveDocumentContent", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveDocumentContentResponse")]
        System.Threading.Tasks.Task RemoveDocumentContentAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentShareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/CreateDocumentShareServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentShareContract CreateDocumentShare([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentShare")] DocumentShareContract documentShare);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/CreateDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/CreateDocumentShareResponse")]
        System.Threading.Tasks.Task<DocumentShareContract> CreateDocumentShareAsync(string connectionId, DocumentShareContract documentShare);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentShares", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentShareContract[] GetDocumentShares([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="tempAccessDefinitionFilter")] string tempAccessDefinitionFilter);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentShares", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesResponse")]
        System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesAsync(string connectionId, string tempAccessDefinitionFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesForCurrentUser", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesForCurrentUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesForCurrentUserSe" +
            "rviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentShareContract[] GetDocumentSharesForCurrentUser([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesForCurrentUser", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesForCurrentUserResponse")]
        System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesForCurrentUserAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentShareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/DeleteDocumentShareServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteDocumentShare([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentShareId")] string documentShareId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/DeleteDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/DeleteDocumentShareResponse")]
        System.Threading.Tasks.Task DeleteDocumentShareAsync(string connectionId, string documentShareId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesCreatedByCurrentUser", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesCreatedByCurrentUserResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesCreatedByCurrentUs" +
            "erServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentShareContract[] GetDocumentSharesCreatedByCurrentUser([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/GetDocumentSharesCreatedByCurrentUser", ReplyAction="http://www.kendox.com/InfoShare/Document/GetDocumentSharesCreatedByCurrentUserResponse")]
        System.Threading.Tasks.Task<DocumentShareContract[]> GetDocumentSharesCreatedByCurrentUserAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentShareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentShareServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        DocumentShareContract UpdateDocumentShare([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentShare")] DocumentShareContract documentShare);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/UpdateDocumentShare", ReplyAction="http://www.kendox.com/InfoShare/Document/UpdateDocumentShareResponse")]
        System.Threading.Tasks.Task<DocumentShareContract> UpdateDocumentShareAsync(string connectionId, DocumentShareContract documentShare);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RebuildDocumentIndex", ReplyAction="http://www.kendox.com/InfoShare/Document/RebuildDocumentIndexResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RebuildDocumentIndexServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RebuildDocumentIndex([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RebuildDocumentIndex", ReplyAction="http://www.kendox.com/InfoShare/Document/RebuildDocumentIndexResponse")]
        System.Threading.Tasks.Task RebuildDocumentIndexAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddReadingList", ReplyAction="http://www.kendox.com/InfoShare/Document/AddReadingListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/AddReadingListServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void AddReadingList([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="userIds")] string[] userIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/AddReadingList", ReplyAction="http://www.kendox.com/InfoShare/Document/AddReadingListResponse")]
        System.Threading.Tasks.Task AddReadingListAsync(string connectionId, string documentId, string[] userIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveReadingList", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveReadingListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/RemoveReadingListServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveReadingList([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="userIds")] string[] userIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/RemoveReadingList", ReplyAction="http://www.kendox.com/InfoShare/Document/RemoveReadingListResponse")]
        System.Threading.Tasks.Task RemoveReadingListAsync(string connectionId, string documentId, string[] userIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/ResetReceiptList", ReplyAction="http://www.kendox.com/InfoShare/Document/ResetReceiptListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/ResetReceiptListServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void ResetReceiptList([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/ResetReceiptList", ReplyAction="http://www.kendox.com/InfoShare/Document/ResetReceiptListResponse")]
        System.Threading.Tasks.Task ResetReceiptListAsync(string connectionId, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetReadReceipt", ReplyAction="http://www.kendox.com/InfoShare/Document/SetReadReceiptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Document/SetReadReceiptServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void SetReadReceipt([System.ServiceModel.MessageParameterAttribute(Name="connectionId")] string connectionId, [System.ServiceModel.MessageParameterAttribute(Name="documentId")] string documentId, [System.ServiceModel.MessageParameterAttribute(Name="hasRead")] bool hasRead);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Document/SetReadReceipt", ReplyAction="http://www.kendox.com/InfoShare/Document/SetReadReceiptResponse")]
        System.Threading.Tasks.Task SetReadReceiptAsync(string connectionId, string documentId, bool hasRead);
    }
}
