namespace JalraRex.Kendox5 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FileClient : System.ServiceModel.ClientBase<File>, File {
        public FileClient() {
        }
        
        public FileClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public long MainFileLength(string connectionId, string documentId, string versionId) {
            return base.Channel.MainFileLength(connectionId, documentId, versionId);
        }
        
        public System.Threading.Tasks.Task<long> MainFileLengthAsync(string connectionId, string documentId, string versionId) {
            return base.Channel.MainFileLengthAsync(connectionId, documentId, versionId);
        }
        
        public System.IO.Stream DownloadFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation) {
            return base.Channel.DownloadFile(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation) {
            return base.Channel.DownloadFileAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation);
        }
        
        public byte[] DownloadFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, long from, int count, bool ignoreHashValidation) {
            return base.Channel.DownloadFileBytes(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, from, count, ignoreHashValidation);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, long from, int count, bool ignoreHashValidation) {
            return base.Channel.DownloadFileBytesAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, from, count, ignoreHashValidation);
        }
        
        public string UploadFileBytes(string connectionId, string fileId, byte[] bytes, int from) {
            return base.Channel.UploadFileBytes(connectionId, fileId, bytes, from);
        }
        
        public System.Threading.Tasks.Task<string> UploadFileBytesAsync(string connectionId, string fileId, byte[] bytes, int from) {
            return base.Channel.UploadFileBytesAsync(connectionId, fileId, bytes, from);
        }
        
        public System.IO.Stream DownloadSignatureFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId) {
            return base.Channel.DownloadSignatureFile(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadSignatureFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId) {
            return base.Channel.DownloadSignatureFileAsync(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId);
        }
        
        public byte[] DownloadSignatureFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count) {
            return base.Channel.DownloadSignatureFileBytes(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId, from, count);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadSignatureFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count) {
            return base.Channel.DownloadSignatureFileBytesAsync(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId, from, count);
        }
        
        public System.IO.Stream DownloadSignatureReportFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId) {
            return base.Channel.DownloadSignatureReportFile(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadSignatureReportFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId) {
            return base.Channel.DownloadSignatureReportFileAsync(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId);
        }
        
        public byte[] DownloadSignatureReportFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count) {
            return base.Channel.DownloadSignatureReportFileBytes(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId, from, count);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadSignatureReportFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count) {
            return base.Channel.DownloadSignatureReportFileBytesAsync(connectionId, documentId, versionId, documentDataId, renditionId, contentProtectionId, from, count);
        }
        
        public System.IO.Stream DownloadFileConverted(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions) {
            return base.Channel.DownloadFileConverted(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, convertingOptions);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadFileConvertedAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions) {
            return base.Channel.DownloadFileConvertedAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, convertingOptions);
        }
        
        public byte[] DownloadFileConvertedBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions, int from, int count) {
            return base.Channel.DownloadFileConvertedBytes(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, convertingOptions, from, count);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadFileConvertedBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions, int from, int count) {
            return base.Channel.DownloadFileConvertedBytesAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, convertingOptions, from, count);
        }
        
        public byte[] DownloadThumbnailBytes(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.DownloadThumbnailBytes(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadThumbnailBytesAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.DownloadThumbnailBytesAsync(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public System.IO.Stream DownloadThumbnail(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.DownloadThumbnail(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadThumbnailAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.DownloadThumbnailAsync(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public System.IO.Stream[] DownloadThumbnails(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumberFrom, int pageNumberTo) {
            return base.Channel.DownloadThumbnails(connectionId, documentId, documentDataId, renditionId, pageNumberFrom, pageNumberTo);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream[]> DownloadThumbnailsAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumberFrom, int pageNumberTo) {
            return base.Channel.DownloadThumbnailsAsync(connectionId, documentId, documentDataId, renditionId, pageNumberFrom, pageNumberTo);
        }
        
        public int GetThumbnailCount(string connectionId, string documentId, string documentDataId, string renditionId) {
            return base.Channel.GetThumbnailCount(connectionId, documentId, documentDataId, renditionId);
        }
        
        public System.Threading.Tasks.Task<int> GetThumbnailCountAsync(string connectionId, string documentId, string documentDataId, string renditionId) {
            return base.Channel.GetThumbnailCountAsync(connectionId, documentId, documentDataId, renditionId);
        }
        
        public void ReleaseFile(string connectionId, string fileId) {
            base.Channel.ReleaseFile(connectionId, fileId);
        }
        
        public System.Threading.Tasks.Task ReleaseFileAsync(string connectionId, string fileId) {
            return base.Channel.ReleaseFileAsync(connectionId, fileId);
        }
        
        public string GetFileFromDocument(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum) {
            return base.Channel.GetFileFromDocument(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum);
        }
        
        public System.Threading.Tasks.Task<string> GetFileFromDocumentAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum) {
            return base.Channel.GetFileFromDocumentAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum);
        }
        
        public DocumentTransformationContract[] GetDocumentTransformation(string connectionId) {
            return base.Channel.GetDocumentTransformation(connectionId);
        }
        
        public System.Threading.Tasks.Task<DocumentTransformationContract[]> GetDocumentTransformationAsync(string connectionId) {
            return base.Channel.GetDocumentTransformationAsync(connectionId);
        }
        
        public DocumentConvertingContract[] GetDocumentConvertingSettings(string connectionId) {
            return base.Channel.GetDocumentConvertingSettings(connectionId);
        }
        
        public System.Threading.Tasks.Task<DocumentConvertingContract[]> GetDocumentConvertingSettingsAsync(string connectionId) {
            return base.Channel.GetDocumentConvertingSettingsAsync(connectionId);
        }
        
        public void SetDocumentConvertingSettings(string connectionId, DocumentConvertingContract[] documentConvertingList) {
            base.Channel.SetDocumentConvertingSettings(connectionId, documentConvertingList);
        }
        
        public System.Threading.Tasks.Task SetDocumentConvertingSettingsAsync(string connectionId, DocumentConvertingContract[] documentConvertingList) {
            return base.Channel.SetDocumentConvertingSettingsAsync(connectionId, documentConvertingList);
        }
        
        public System.IO.Stream GetFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation, string contentType) {
            return base.Channel.GetFile(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation, contentType);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GetFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation, string contentType) {
            return base.Channel.GetFileAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation, contentType);
        }
        
        public System.IO.Stream GetFileConverted(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, string targetFormat, bool addAnnotatins, bool addOverlay, string contentType) {
            return base.Channel.GetFileConverted(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, targetFormat, addAnnotatins, addOverlay, contentType);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GetFileConvertedAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, string targetFormat, bool addAnnotatins, bool addOverlay, string contentType) {
            return base.Channel.GetFileConvertedAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, targetFormat, addAnnotatins, addOverlay, contentType);
        }
        
        public System.IO.Stream GetThumbnail(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.GetThumbnail(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GetThumbnailAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber) {
            return base.Channel.GetThumbnailAsync(connectionId, documentId, documentDataId, renditionId, pageNumber);
        }
        
        public byte[] DownloadTempFileBytes(string connectionId, string fileId, long from, int count) {
            return base.Channel.DownloadTempFileBytes(connectionId, fileId, from, count);
        }
        
        public System.Threading.Tasks.Task<byte[]> DownloadTempFileBytesAsync(string connectionId, string fileId, long from, int count) {
            return base.Channel.DownloadTempFileBytesAsync(connectionId, fileId, from, count);
        }
        
        public System.IO.Stream DownloadTempFile(string connectionId, string fileId) {
            return base.Channel.DownloadTempFile(connectionId, fileId);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> DownloadTempFileAsync(string connectionId, string fileId) {
            return base.Channel.DownloadTempFileAsync(connectionId, fileId);
        }
        
        public System.IO.Stream GetTempFile(string connectionId, string fileId, string contentType) {
            return base.Channel.GetTempFile(connectionId, fileId, contentType);
        }
        
        public System.Threading.Tasks.Task<System.IO.Stream> GetTempFileAsync(string connectionId, string fileId, string contentType) {
            return base.Channel.GetTempFileAsync(connectionId, fileId, contentType);
        }
        
        public string GetFileIdFromDocument(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation) {
            return base.Channel.GetFileIdFromDocument(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation);
        }
        
        public System.Threading.Tasks.Task<string> GetFileIdFromDocumentAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation) {
            return base.Channel.GetFileIdFromDocumentAsync(connectionId, documentId, versionId, documentDataId, renditionId, accessTypeEnum, ignoreHashValidation);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProcessClient : System.ServiceModel.ClientBase<Process>, Process {
        public ProcessClient() {
        }
        
        public ProcessClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ProcessContract GetProcess(string connectionId, string processId) {
            return base.Channel.GetProcess(connectionId, processId);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> GetProcessAsync(string connectionId, string processId) {
            return base.Channel.GetProcessAsync(connectionId, processId);
        }
        
        public ProcessContract[] GetProcesses(string connectionId, string[] processIds) {
            return base.Channel.GetProcesses(connectionId, processIds);
        }
        
        public System.Threading.Tasks.Task<ProcessContract[]> GetProcessesAsync(string connectionId, string[] processIds) {
            return base.Channel.GetProcessesAsync(connectionId, processIds);
        }
        
        public void DeleteProcess(string connectionId, string processId) {
            base.Channel.DeleteProcess(connectionId, processId);
        }
        
        public System.Threading.Tasks.Task DeleteProcessAsync(string connectionId, string processId) {
            return base.Channel.DeleteProcessAsync(connectionId, processId);
        }
        
        public string[] DeleteProcesses(string connectionId, string[] processIds) {
            return base.Channel.DeleteProcesses(connectionId, processIds);
        }
        
        public System.Threading.Tasks.Task<string[]> DeleteProcessesAsync(string connectionId, string[] processIds) {
            return base.Channel.DeleteProcessesAsync(connectionId, processIds);
        }
        
        public ProcessContract CreateProcess(string connectionId, ProcessContract process, bool startImmediate) {
            return base.Channel.CreateProcess(connectionId, process, startImmediate);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> CreateProcessAsync(string connectionId, ProcessContract process, bool startImmediate) {
            return base.Channel.CreateProcessAsync(connectionId, process, startImmediate);
        }
        
        public ProcessContract UpdateProcess(string connectionId, ProcessContract process) {
            return base.Channel.UpdateProcess(connectionId, process);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> UpdateProcessAsync(string connectionId, ProcessContract process) {
            return base.Channel.UpdateProcessAsync(connectionId, process);
        }
        
        public ProcessContract CloseTask(string connectionId, string processId, string comment, bool assignUsers) {
            return base.Channel.CloseTask(connectionId, processId, comment, assignUsers);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> CloseTaskAsync(string connectionId, string processId, string comment, bool assignUsers) {
            return base.Channel.CloseTaskAsync(connectionId, processId, comment, assignUsers);
        }
        
        public ProcessContract CloseProcess(string connectionId, string processId, string comment) {
            return base.Channel.CloseProcess(connectionId, processId, comment);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> CloseProcessAsync(string connectionId, string processId, string comment) {
            return base.Channel.CloseProcessAsync(connectionId, processId, comment);
        }
        
        public void UndoCheckOutProcess(string connectionId, string processId) {
            base.Channel.UndoCheckOutProcess(connectionId, processId);
        }
        
        public System.Threading.Tasks.Task UndoCheckOutProcessAsync(string connectionId, string processId) {
            return base.Channel.UndoCheckOutProcessAsync(connectionId, processId);
        }
        
        public ProcessUserTaskParameterContract CallWebServiceUserTask(string connectionId, string processId, string webServiceUrl, string currentTaskTemplateId, bool isChangeOfUsersAllowed, bool areOnlyUserGroupsFromAvailableUserGroupsAllowed, string requestType) {
            return base.Channel.CallWebServiceUserTask(connectionId, processId, webServiceUrl, currentTaskTemplateId, isChangeOfUsersAllowed, areOnlyUserGroupsFromAvailableUserGroupsAllowed, requestType);
        }
        
        public System.Threading.Tasks.Task<ProcessUserTaskParameterContract> CallWebServiceUserTaskAsync(string connectionId, string processId, string webServiceUrl, string currentTaskTemplateId, bool isChangeOfUsersAllowed, bool areOnlyUserGroupsFromAvailableUserGroupsAllowed, string requestType) {
            return base.Channel.CallWebServiceUserTaskAsync(connectionId, processId, webServiceUrl, currentTaskTemplateId, isChangeOfUsersAllowed, areOnlyUserGroupsFromAvailableUserGroupsAllowed, requestType);
        }
        
        public ProcessContract ForwardTask(string connectionId, string processId, string[] assignedUserIds) {
            return base.Channel.ForwardTask(connectionId, processId, assignedUserIds);
        }
        
        public System.Threading.Tasks.Task<ProcessContract> ForwardTaskAsync(string connectionId, string processId, string[] assignedUserIds) {
            return base.Channel.ForwardTaskAsync(connectionId, processId, assignedUserIds);
        }
        
        public StartProcessResultContract StartProcess(string connectionId, ProcessContract process, bool assignUsers) {
            return base.Channel.StartProcess(connectionId, process, assignUsers);
        }
        
        public System.Threading.Tasks.Task<StartProcessResultContract> StartProcessAsync(string connectionId, ProcessContract process, bool assignUsers) {
            return base.Channel.StartProcessAsync(connectionId, process, assignUsers);
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserTableClient : System.ServiceModel.ClientBase<UserTable>, UserTable {
        public UserTableClient() {
        }
        
        public UserTableClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[][] UserTableExportData(string connectionId, string userTable, bool addColumnHeaders) {
            return base.Channel.UserTableExportData(connectionId, userTable, addColumnHeaders);
        }
        
        public System.Threading.Tasks.Task<string[][]> UserTableExportDataAsync(string connectionId, string userTable, bool addColumnHeaders) {
            return base.Channel.UserTableExportDataAsync(connectionId, userTable, addColumnHeaders);
        }
        
        public string[][] UserTableGetRecords(string connectionId, string userTable, string whereClause, string orderByClause, bool addColumnHeaders) {
            return base.Channel.UserTableGetRecords(connectionId, userTable, whereClause, orderByClause, addColumnHeaders);
        }
        
        public System.Threading.Tasks.Task<string[][]> UserTableGetRecordsAsync(string connectionId, string userTable, string whereClause, string orderByClause, bool addColumnHeaders) {
            return base.Channel.UserTableGetRecordsAsync(connectionId, userTable, whereClause, orderByClause, addColumnHeaders);
        }
        
        public int UserTableGetRecordsCount(string connectionId, string userTable, string whereClause) {
            return base.Channel.UserTableGetRecordsCount(connectionId, userTable, whereClause);
        }
        
        public System.Threading.Tasks.Task<int> UserTableGetRecordsCountAsync(string connectionId, string userTable, string whereClause) {
            return base.Channel.UserTableGetRecordsCountAsync(connectionId, userTable, whereClause);
        }
        
        public int UserTableDeleteRecords(string connectionId, string userTable, string whereClause) {
            return base.Channel.UserTableDeleteRecords(connectionId, userTable, whereClause);
        }
        
        public System.Threading.Tasks.Task<int> UserTableDeleteRecordsAsync(string connectionId, string userTable, string whereClause) {
            return base.Channel.UserTableDeleteRecordsAsync(connectionId, userTable, whereClause);
        }
        
        public void UserTableInsertRecord(string connectionId, string userTable, string[] record) {
            base.Channel.UserTableInsertRecord(connectionId, userTable, record);
        }
        
        public System.Threading.Tasks.Task UserTableInsertRecordAsync(string connectionId, string userTable, string[] record) {
            return base.Channel.UserTableInsertRecordAsync(connectionId, userTable, record);
        }
        
        public void UserTableImportData(string connectionId, string userTable, string[][] values, bool deleteAllValues) {
            base.Channel.UserTableImportData(connectionId, userTable, values, deleteAllValues);
        }
        
        public System.Threading.Tasks.Task UserTableImportDataAsync(string connectionId, string userTable, string[][] values, bool deleteAllValues) {
            return base.Channel.UserTableImportDataAsync(connectionId, userTable, values, deleteAllValues);
        }
        
        public string[] UserTableGetAllTableNames(string connectionId) {
            return base.Channel.UserTableGetAllTableNames(connectionId);
        }
        
        public System.Threading.Tasks.Task<string[]> UserTableGetAllTableNamesAsync(string connectionId) {
            return base.Channel.UserTableGetAllTableNamesAsync(connectionId);
        }
        
        public CustomStoredProcedureResultContract ExecuteCustomStoredProcedure(string connectionId, string storedProcedureName, DBParameterContract[] parameters, string commandType, bool addColumnNamesAsFirstRow) {
            return base.Channel.ExecuteCustomStoredProcedure(connectionId, storedProcedureName, parameters, commandType, addColumnNamesAsFirstRow);
        }
        
        public System.Threading.Tasks.Task<CustomStoredProcedureResultContract> ExecuteCustomStoredProcedureAsync(string connectionId, string storedProcedureName, DBParameterContract[] parameters, string commandType, bool addColumnNamesAsFirstRow) {
            return base.Channel.ExecuteCustomStoredProcedureAsync(connectionId, storedProcedureName, parameters, commandType, addColumnNamesAsFirstRow);
        }
        
        public void UserTableCreateTable(string connectionId, string userTable, string[] columnHeaders) {
            base.Channel.UserTableCreateTable(connectionId, userTable, columnHeaders);
        }
        
        public System.Threading.Tasks.Task UserTableCreateTableAsync(string connectionId, string userTable, string[] columnHeaders) {
            return base.Channel.UserTableCreateTableAsync(connectionId, userTable, columnHeaders);
        }
        
        public void UserTableDropTable(string connectionId, string userTable) {
            base.Channel.UserTableDropTable(connectionId, userTable);
        }
        
        public System.Threading.Tasks.Task UserTableDropTableAsync(string connectionId, string userTable) {
            return base.Channel.UserTableDropTableAsync(connectionId, userTable);
        }
    }
}
