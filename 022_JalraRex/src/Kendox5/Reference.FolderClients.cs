namespace JalraRex.Kendox5 {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FolderClient : System.ServiceModel.ClientBase<Folder>, Folder {
        
        public FolderClient() {
        }
        
        public FolderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public FolderContract GetFolder(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetFolder(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task<FolderContract> GetFolderAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetFolderAsync(connectionId, folderPath);
        }
        
        public FolderContract CreateFolder(string connectionId, FolderContract folder) {
            return base.Channel.CreateFolder(connectionId, folder);
        }
        
        public System.Threading.Tasks.Task<FolderContract> CreateFolderAsync(string connectionId, FolderContract folder) {
            return base.Channel.CreateFolderAsync(connectionId, folder);
        }
        
        public void DeleteFolder(string connectionId, FolderPathContract folderPath) {
            base.Channel.DeleteFolder(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task DeleteFolderAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.DeleteFolderAsync(connectionId, folderPath);
        }
        
        public FolderContract UpdateFolder(string connectionId, FolderContract folder) {
            return base.Channel.UpdateFolder(connectionId, folder);
        }
        
        public System.Threading.Tasks.Task<FolderContract> UpdateFolderAsync(string connectionId, FolderContract folder) {
            return base.Channel.UpdateFolderAsync(connectionId, folder);
        }
        
        public void SetFolderColumnConfiguration(string connectionId, FolderPathContract folderPath, ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration) {
            base.Channel.SetFolderColumnConfiguration(connectionId, folderPath, columnConfiguration, setAsMasterConfiguration);
        }
        
        public System.Threading.Tasks.Task SetFolderColumnConfigurationAsync(string connectionId, FolderPathContract folderPath, ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration) {
            return base.Channel.SetFolderColumnConfigurationAsync(connectionId, folderPath, columnConfiguration, setAsMasterConfiguration);
        }
        
        public void ResetFolderColumnConfiguration(string connectionId, FolderPathContract folderPath) {
            base.Channel.ResetFolderColumnConfiguration(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task ResetFolderColumnConfigurationAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.ResetFolderColumnConfigurationAsync(connectionId, folderPath);
        }
        
        public void ResetFolderColumnConfigurationForUserId(string connectionId, FolderPathContract folderPath, string userId) {
            base.Channel.ResetFolderColumnConfigurationForUserId(connectionId, folderPath, userId);
        }
        
        public System.Threading.Tasks.Task ResetFolderColumnConfigurationForUserIdAsync(string connectionId, FolderPathContract folderPath, string userId) {
            return base.Channel.ResetFolderColumnConfigurationForUserIdAsync(connectionId, folderPath, userId);
        }
        
        public void ResetFolderColumnConfigurationForAllUsers(string connectionId, FolderPathContract folderPath) {
            base.Channel.ResetFolderColumnConfigurationForAllUsers(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task ResetFolderColumnConfigurationForAllUsersAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.ResetFolderColumnConfigurationForAllUsersAsync(connectionId, folderPath);
        }
        
        public void ResetAllFolderColumnConfigurations(string connectionId) {
            base.Channel.ResetAllFolderColumnConfigurations(connectionId);
        }
        
        public System.Threading.Tasks.Task ResetAllFolderColumnConfigurationsAsync(string connectionId) {
            return base.Channel.ResetAllFolderColumnConfigurationsAsync(connectionId);
        }
        
        public FolderContract GetSubFolders(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetSubFolders(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task<FolderContract> GetSubFoldersAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetSubFoldersAsync(connectionId, folderPath);
        }
        
        public SearchFolderContract GetSearchFolder(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetSearchFolder(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task<SearchFolderContract> GetSearchFolderAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.GetSearchFolderAsync(connectionId, folderPath);
        }
        
        public SearchFolderContract CreateSearchFolder(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.CreateSearchFolder(connectionId, searchFolder);
        }
        
        public System.Threading.Tasks.Task<SearchFolderContract> CreateSearchFolderAsync(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.CreateSearchFolderAsync(connectionId, searchFolder);
        }
        
        public SearchFolderContract UpdateSearchFolder(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.UpdateSearchFolder(connectionId, searchFolder);
        }
        
        public System.Threading.Tasks.Task<SearchFolderContract> UpdateSearchFolderAsync(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.UpdateSearchFolderAsync(connectionId, searchFolder);
        }
        
        public SearchFolderContract GetDefaultSearchFolder(string connectionId) {
            return base.Channel.GetDefaultSearchFolder(connectionId);
        }
        
        public System.Threading.Tasks.Task<SearchFolderContract> GetDefaultSearchFolderAsync(string connectionId) {
            return base.Channel.GetDefaultSearchFolderAsync(connectionId);
        }
        
        public SearchFolderContract UpdateDefaultSearchFolder(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.UpdateDefaultSearchFolder(connectionId, searchFolder);
        }
        
        public System.Threading.Tasks.Task<SearchFolderContract> UpdateDefaultSearchFolderAsync(string connectionId, SearchFolderContract searchFolder) {
            return base.Channel.UpdateDefaultSearchFolderAsync(connectionId, searchFolder);
        }
        
        public void MoveFolderElement(string connectionId, FolderPathContract sourceFolderElementPath, FolderPathContract targetFolderPath) {
            base.Channel.MoveFolderElement(connectionId, sourceFolderElementPath, targetFolderPath);
        }
        
        public System.Threading.Tasks.Task MoveFolderElementAsync(string connectionId, FolderPathContract sourceFolderElementPath, FolderPathContract targetFolderPath) {
            return base.Channel.MoveFolderElementAsync(connectionId, sourceFolderElementPath, targetFolderPath);
        }
        
        public void RenameFolderElement(string connectionId, FolderPathContract folderElementPath, StringGlobalContract newName) {
            base.Channel.RenameFolderElement(connectionId, folderElementPath, newName);
        }
        
        public System.Threading.Tasks.Task RenameFolderElementAsync(string connectionId, FolderPathContract folderElementPath, StringGlobalContract newName) {
            return base.Channel.RenameFolderElementAsync(connectionId, folderElementPath, newName);
        }
        
        public void RemoveElementFromFolder(string connectionId, FolderPathContract folderElementPath) {
            base.Channel.RemoveElementFromFolder(connectionId, folderElementPath);
        }
        
        public System.Threading.Tasks.Task RemoveElementFromFolderAsync(string connectionId, FolderPathContract folderElementPath) {
            return base.Channel.RemoveElementFromFolderAsync(connectionId, folderElementPath);
        }
        
        public void RemoveElementsFromFolder(string connectionId, FolderPathContract[] folderElementPaths) {
            base.Channel.RemoveElementsFromFolder(connectionId, folderElementPaths);
        }
        
        public System.Threading.Tasks.Task RemoveElementsFromFolderAsync(string connectionId, FolderPathContract[] folderElementPaths) {
            return base.Channel.RemoveElementsFromFolderAsync(connectionId, folderElementPaths);
        }
        
        public string AddFolderElementDocument(string connectionId, FolderPathContract folderPath, string documentId) {
            return base.Channel.AddFolderElementDocument(connectionId, folderPath, documentId);
        }
        
        public System.Threading.Tasks.Task<string> AddFolderElementDocumentAsync(string connectionId, FolderPathContract folderPath, string documentId) {
            return base.Channel.AddFolderElementDocumentAsync(connectionId, folderPath, documentId);
        }
        
        public string[] AddFolderElementDocuments(string connectionId, FolderPathContract folderPath, string[] documentIds) {
            return base.Channel.AddFolderElementDocuments(connectionId, folderPath, documentIds);
        }
        
        public System.Threading.Tasks.Task<string[]> AddFolderElementDocumentsAsync(string connectionId, FolderPathContract folderPath, string[] documentIds) {
            return base.Channel.AddFolderElementDocumentsAsync(connectionId, folderPath, documentIds);
        }
        
        public string AddFolderElementProcess(string connectionId, FolderPathContract folderPath, string processId) {
            return base.Channel.AddFolderElementProcess(connectionId, folderPath, processId);
        }
        
        public System.Threading.Tasks.Task<string> AddFolderElementProcessAsync(string connectionId, FolderPathContract folderPath, string processId) {
            return base.Channel.AddFolderElementProcessAsync(connectionId, folderPath, processId);
        }
        
        public string[] AddFolderElementProcesses(string connectionId, FolderPathContract folderPath, string[] processIds) {
            return base.Channel.AddFolderElementProcesses(connectionId, folderPath, processIds);
        }
        
        public System.Threading.Tasks.Task<string[]> AddFolderElementProcessesAsync(string connectionId, FolderPathContract folderPath, string[] processIds) {
            return base.Channel.AddFolderElementProcessesAsync(connectionId, folderPath, processIds);
        }
        
        public FolderPathContract[] FindFolders(string connectionId, FolderSearchOptionContract searchOptions) {
            return base.Channel.FindFolders(connectionId, searchOptions);
        }
        
        public System.Threading.Tasks.Task<FolderPathContract[]> FindFoldersAsync(string connectionId, FolderSearchOptionContract searchOptions) {
            return base.Channel.FindFoldersAsync(connectionId, searchOptions);
        }
        
        public void DeleteSearchFolder(string connectionId, FolderPathContract folderPath) {
            base.Channel.DeleteSearchFolder(connectionId, folderPath);
        }
        
        public System.Threading.Tasks.Task DeleteSearchFolderAsync(string connectionId, FolderPathContract folderPath) {
            return base.Channel.DeleteSearchFolderAsync(connectionId, folderPath);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RemoteFolderClient : System.ServiceModel.ClientBase<RemoteFolder>, RemoteFolder {
        
        public RemoteFolderClient() {
        }
        
        public RemoteFolderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RemoteFolderContract GetRemoteFolder(string connectionId, string remoteFolderPath) {
            return base.Channel.GetRemoteFolder(connectionId, remoteFolderPath);
        }
        
        public System.Threading.Tasks.Task<RemoteFolderContract> GetRemoteFolderAsync(string connectionId, string remoteFolderPath) {
            return base.Channel.GetRemoteFolderAsync(connectionId, remoteFolderPath);
        }
        
        public RemoteFolderContract CreateRemoteFolder(string connectionId, RemoteFolderContract remoteFolder) {
            return base.Channel.CreateRemoteFolder(connectionId, remoteFolder);
        }
        
        public System.Threading.Tasks.Task<RemoteFolderContract> CreateRemoteFolderAsync(string connectionId, RemoteFolderContract remoteFolder) {
            return base.Channel.CreateRemoteFolderAsync(connectionId, remoteFolder);
        }
        
        public void DeleteRemoteFolder(string connectionId, string remoteFolderPath) {
            base.Channel.DeleteRemoteFolder(connectionId, remoteFolderPath);
        }
        
        public System.Threading.Tasks.Task DeleteRemoteFolderAsync(string connectionId, string remoteFolderPath) {
            return base.Channel.DeleteRemoteFolderAsync(connectionId, remoteFolderPath);
        }
        
        public RemoteFolderContract UpdateRemoteFolder(string connectionId, RemoteFolderContract folder) {
            return base.Channel.UpdateRemoteFolder(connectionId, folder);
        }
        
        public System.Threading.Tasks.Task<RemoteFolderContract> UpdateRemoteFolderAsync(string connectionId, RemoteFolderContract folder) {
            return base.Channel.UpdateRemoteFolderAsync(connectionId, folder);
        }
        
        public void MoveRemoteFolderElement(string connectionId, string sourceRemoteFolderElementPath, string targetRemoteFolderPath) {
            base.Channel.MoveRemoteFolderElement(connectionId, sourceRemoteFolderElementPath, targetRemoteFolderPath);
        }
        
        public System.Threading.Tasks.Task MoveRemoteFolderElementAsync(string connectionId, string sourceRemoteFolderElementPath, string targetRemoteFolderPath) {
            return base.Channel.MoveRemoteFolderElementAsync(connectionId, sourceRemoteFolderElementPath, targetRemoteFolderPath);
        }
        
        public string AddDocumentToRemoteFolder(string connectionId, string remoteFolderPath, string documentId) {
            return base.Channel.AddDocumentToRemoteFolder(connectionId, remoteFolderPath, documentId);
        }
        
        public System.Threading.Tasks.Task<string> AddDocumentToRemoteFolderAsync(string connectionId, string remoteFolderPath, string documentId) {
            return base.Channel.AddDocumentToRemoteFolderAsync(connectionId, remoteFolderPath, documentId);
        }
        
        public string[] AddDocumentListToRemoteFolder(string connectionId, string remoteFolderPath, string[] documentIds) {
            return base.Channel.AddDocumentListToRemoteFolder(connectionId, remoteFolderPath, documentIds);
        }
        
        public System.Threading.Tasks.Task<string[]> AddDocumentListToRemoteFolderAsync(string connectionId, string remoteFolderPath, string[] documentIds) {
            return base.Channel.AddDocumentListToRemoteFolderAsync(connectionId, remoteFolderPath, documentIds);
        }
        
        public void RemoveElementFromRemoteFolder(string connectionId, string remoteFolderElementPath) {
            base.Channel.RemoveElementFromRemoteFolder(connectionId, remoteFolderElementPath);
        }
        
        public System.Threading.Tasks.Task RemoveElementFromRemoteFolderAsync(string connectionId, string remoteFolderElementPath) {
            return base.Channel.RemoveElementFromRemoteFolderAsync(connectionId, remoteFolderElementPath);
        }
        
        public void RemoveElementsFromRemoteFolder(string connectionId, string[] remoteFolderElementPaths) {
            base.Channel.RemoveElementsFromRemoteFolder(connectionId, remoteFolderElementPaths);
        }
        
        public System.Threading.Tasks.Task RemoveElementsFromRemoteFolderAsync(string connectionId, string[] remoteFolderElementPaths) {
            return base.Channel.RemoveElementsFromRemoteFolderAsync(connectionId, remoteFolderElementPaths);
        }
        
        public string RenameRemoteFolderElement(string connectionId, string remoteFolderElementPath, string newName) {
            return base.Channel.RenameRemoteFolderElement(connectionId, remoteFolderElementPath, newName);
        }
        
        public System.Threading.Tasks.Task<string> RenameRemoteFolderElementAsync(string connectionId, string remoteFolderElementPath, string newName) {
            return base.Channel.RenameRemoteFolderElementAsync(connectionId, remoteFolderElementPath, newName);
        }
        
        public string[] FindRemoteFolders(string connectionId, string searchString) {
            return base.Channel.FindRemoteFolders(connectionId, searchString);
        }
        
        public System.Threading.Tasks.Task<string[]> FindRemoteFoldersAsync(string connectionId, string searchString) {
            return base.Channel.FindRemoteFoldersAsync(connectionId, searchString);
        }
        
        public void SetRemoteFolderColumnConfiguration(string connectionId, string remoteFolderPath, ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration) {
            base.Channel.SetRemoteFolderColumnConfiguration(connectionId, remoteFolderPath, columnConfiguration, setAsMasterConfiguration);
        }
        
        public System.Threading.Tasks.Task SetRemoteFolderColumnConfigurationAsync(string connectionId, string remoteFolderPath, ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration) {
            return base.Channel.SetRemoteFolderColumnConfigurationAsync(connectionId, remoteFolderPath, columnConfiguration, setAsMasterConfiguration);
        }
        
        public void ResetRemoteFolderColumnConfiguration(string connectionId, string remoteFolderPath) {
            base.Channel.ResetRemoteFolderColumnConfiguration(connectionId, remoteFolderPath);
        }
        
        public System.Threading.Tasks.Task ResetRemoteFolderColumnConfigurationAsync(string connectionId, string remoteFolderPath) {
            return base.Channel.ResetRemoteFolderColumnConfigurationAsync(connectionId, remoteFolderPath);
        }
        
        public void ResetRemoteFolderColumnConfigurationForUserId(string connectionId, string remoteFolderPath, string userId) {
            base.Channel.ResetRemoteFolderColumnConfigurationForUserId(connectionId, remoteFolderPath, userId);
        }
        
        public System.Threading.Tasks.Task ResetRemoteFolderColumnConfigurationForUserIdAsync(string connectionId, string remoteFolderPath, string userId) {
            return base.Channel.ResetRemoteFolderColumnConfigurationForUserIdAsync(connectionId, remoteFolderPath, userId);
        }
        
        public string[] GetAllRemoteFolders(string connectionId, string documentId) {
            return base.Channel.GetAllRemoteFolders(connectionId, documentId);
        }
        
        public System.Threading.Tasks.Task<string[]> GetAllRemoteFoldersAsync(string connectionId, string documentId) {
            return base.Channel.GetAllRemoteFoldersAsync(connectionId, documentId);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServerClient : System.ServiceModel.ClientBase<Server>, Server {
        
        public ServerClient() {
        }
        
        public ServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public RemoteConnectionContract[] GetConnections(string connectionId) {
            return base.Channel.GetConnections(connectionId);
        }
        
        public System.Threading.Tasks.Task<RemoteConnectionContract[]> GetConnectionsAsync(string connectionId) {
            return base.Channel.GetConnectionsAsync(connectionId);
        }
        
        public void RemoveConnection(string connectionId, string remoteConnectionIdToRemove) {
            base.Channel.RemoveConnection(connectionId, remoteConnectionIdToRemove);
        }
        
        public System.Threading.Tasks.Task RemoveConnectionAsync(string connectionId, string remoteConnectionIdToRemove) {
            return base.Channel.RemoveConnectionAsync(connectionId, remoteConnectionIdToRemove);
        }
        
        public ServerInfoContract GetServerInfo(string connectionId) {
            return base.Channel.GetServerInfo(connectionId);
        }
        
        public System.Threading.Tasks.Task<ServerInfoContract> GetServerInfoAsync(string connectionId) {
            return base.Channel.GetServerInfoAsync(connectionId);
        }
        
        public string GetServerVersion() {
            return base.Channel.GetServerVersion();
        }
        
        public System.Threading.Tasks.Task<string> GetServerVersionAsync() {
            return base.Channel.GetServerVersionAsync();
        }
        
        public LicenceInfoContract GetLicenceInfo(string connectionId) {
            return base.Channel.GetLicenceInfo(connectionId);
        }
        
        public System.Threading.Tasks.Task<LicenceInfoContract> GetLicenceInfoAsync(string connectionId) {
            return base.Channel.GetLicenceInfoAsync(connectionId);
        }
        
        public LicenceContract[] GetConcurrentLicences(string connectionId) {
            return base.Channel.GetConcurrentLicences(connectionId);
        }
        
        public System.Threading.Tasks.Task<LicenceContract[]> GetConcurrentLicencesAsync(string connectionId) {
            return base.Channel.GetConcurrentLicencesAsync(connectionId);
        }
        
        public LicenceContract[] GetNamedLicences(string connectionId) {
            return base.Channel.GetNamedLicences(connectionId);
        }
        
        public System.Threading.Tasks.Task<LicenceContract[]> GetNamedLicencesAsync(string connectionId) {
            return base.Channel.GetNamedLicencesAsync(connectionId);
        }
        
        public void RetryFailedAnalyzerItems(string connectionId) {
            base.Channel.RetryFailedAnalyzerItems(connectionId);
        }
        
        public System.Threading.Tasks.Task RetryFailedAnalyzerItemsAsync(string connectionId) {
            return base.Channel.RetryFailedAnalyzerItemsAsync(connectionId);
        }
        
        public void RetryAllAnalyzerItems(string connectionId) {
            base.Channel.RetryAllAnalyzerItems(connectionId);
        }
        
        public System.Threading.Tasks.Task RetryAllAnalyzerItemsAsync(string connectionId) {
            return base.Channel.RetryAllAnalyzerItemsAsync(connectionId);
        }
        
        public InfoStoreDocumentCountContract[] GetSystemDocumentCount(string connectionId) {
            return base.Channel.GetSystemDocumentCount(connectionId);
        }
        
        public System.Threading.Tasks.Task<InfoStoreDocumentCountContract[]> GetSystemDocumentCountAsync(string connectionId) {
            return base.Channel.GetSystemDocumentCountAsync(connectionId);
        }
        
        public AnalyzerDocumentCountContract[] GetAnalyzerDocumentCount(string connectionId) {
            return base.Channel.GetAnalyzerDocumentCount(connectionId);
        }
        
        public System.Threading.Tasks.Task<AnalyzerDocumentCountContract[]> GetAnalyzerDocumentCountAsync(string connectionId) {
            return base.Channel.GetAnalyzerDocumentCountAsync(connectionId);
        }
        
        public LogFileInfoContract[] GetAvailableServerLogFiles(string connectionId) {
            return base.Channel.GetAvailableServerLogFiles(connectionId);
        }
        
        public System.Threading.Tasks.Task<LogFileInfoContract[]> GetAvailableServerLogFilesAsync(string connectionId) {
            return base.Channel.GetAvailableServerLogFilesAsync(connectionId);
        }
        
        public byte[] GetServerLog(string connectionId, string logFile, int from, int count) {
            return base.Channel.GetServerLog(connectionId, logFile, from, count);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetServerLogAsync(string connectionId, string logFile, int from, int count) {
            return base.Channel.GetServerLogAsync(connectionId, logFile, from, count);
        }
        
        public string[] GetFailedAnalyzerDocumentIds(string connectionId, string infoStoreId) {
            return base.Channel.GetFailedAnalyzerDocumentIds(connectionId, infoStoreId);
        }
        
        public System.Threading.Tasks.Task<string[]> GetFailedAnalyzerDocumentIdsAsync(string connectionId, string infoStoreId) {
            return base.Channel.GetFailedAnalyzerDocumentIdsAsync(connectionId, infoStoreId);
        }
        
        public DatabaseInfoContract GetDatabaseInfo(string connectionId) {
            return base.Channel.GetDatabaseInfo(connectionId);
        }
        
        public System.Threading.Tasks.Task<DatabaseInfoContract> GetDatabaseInfoAsync(string connectionId) {
            return base.Channel.GetDatabaseInfoAsync(connectionId);
        }
        
        public string[] GetAnalyzerDocumentIds(string connectionId, int count) {
            return base.Channel.GetAnalyzerDocumentIds(connectionId, count);
        }
        
        public System.Threading.Tasks.Task<string[]> GetAnalyzerDocumentIdsAsync(string connectionId, int count) {
            return base.Channel.GetAnalyzerDocumentIdsAsync(connectionId, count);
        }
        
        public int GetAnalyzerDocumentCountAll(string connectionId) {
            return base.Channel.GetAnalyzerDocumentCountAll(connectionId);
        }
        
        public System.Threading.Tasks.Task<int> GetAnalyzerDocumentCountAllAsync(string connectionId) {
            return base.Channel.GetAnalyzerDocumentCountAllAsync(connectionId);
        }
        
        public int GetAnalyzerFaildDocumentCount(string connectionId) {
            return base.Channel.GetAnalyzerFaildDocumentCount(connectionId);
        }
        
        public System.Threading.Tasks.Task<int> GetAnalyzerFaildDocumentCountAsync(string connectionId) {
            return base.Channel.GetAnalyzerFaildDocumentCountAsync(connectionId);
        }
        
        public void SetTraceLevel(string connectionId, string traceSwitch, int traceLevel) {
            base.Channel.SetTraceLevel(connectionId, traceSwitch, traceLevel);
        }
        
        public System.Threading.Tasks.Task SetTraceLevelAsync(string connectionId, string traceSwitch, int traceLevel) {
            return base.Channel.SetTraceLevelAsync(connectionId, traceSwitch, traceLevel);
        }
        
        public int GetTraceLevel(string connectionId, string traceSwitch) {
            return base.Channel.GetTraceLevel(connectionId, traceSwitch);
        }
        
        public System.Threading.Tasks.Task<int> GetTraceLevelAsync(string connectionId, string traceSwitch) {
            return base.Channel.GetTraceLevelAsync(connectionId, traceSwitch);
        }
        
        public string EncryptString(string tenantName, string input, int lifeTimeSeconds) {
            return base.Channel.EncryptString(tenantName, input, lifeTimeSeconds);
        }
        
        public System.Threading.Tasks.Task<string> EncryptStringAsync(string tenantName, string input, int lifeTimeSeconds) {
            return base.Channel.EncryptStringAsync(tenantName, input, lifeTimeSeconds);
        }
        
        public string DecryptString(string tenantName, string input) {
            return base.Channel.DecryptString(tenantName, input);
        }
        
        public System.Threading.Tasks.Task<string> DecryptStringAsync(string tenantName, string input) {
            return base.Channel.DecryptStringAsync(tenantName, input);
        }
        
        public DocumentToAnalyzeContract[] GetDocumentsToAnalyze(string connectionId, int resultCount) {
            return base.Channel.GetDocumentsToAnalyze(connectionId, resultCount);
        }
        
        public System.Threading.Tasks.Task<DocumentToAnalyzeContract[]> GetDocumentsToAnalyzeAsync(string connectionId, int resultCount) {
            return base.Channel.GetDocumentsToAnalyzeAsync(connectionId, resultCount);
        }
        
        public CultureInfoContract[] GetSystemCultures() {
            return base.Channel.GetSystemCultures();
        }
        
        public System.Threading.Tasks.Task<CultureInfoContract[]> GetSystemCulturesAsync() {
            return base.Channel.GetSystemCulturesAsync();
        }
        
        public TimeSpanContract GetTimeSpanFromTicks(long ticks) {
            return base.Channel.GetTimeSpanFromTicks(ticks);
        }
        
        public System.Threading.Tasks.Task<TimeSpanContract> GetTimeSpanFromTicksAsync(long ticks) {
            return base.Channel.GetTimeSpanFromTicksAsync(ticks);
        }
        
        public TimeSpanContract GetTimeSpanFromTime(TimeSpanContract timeSpan) {
            return base.Channel.GetTimeSpanFromTime(timeSpan);
        }
        
        public System.Threading.Tasks.Task<TimeSpanContract> GetTimeSpanFromTimeAsync(TimeSpanContract timeSpan) {
            return base.Channel.GetTimeSpanFromTimeAsync(timeSpan);
        }
        
        public void CacheCleanUp(string connectionId, int daysToKeep, bool useLastAccesDate) {
            base.Channel.CacheCleanUp(connectionId, daysToKeep, useLastAccesDate);
        }
        
        public System.Threading.Tasks.Task CacheCleanUpAsync(string connectionId, int daysToKeep, bool useLastAccesDate) {
            return base.Channel.CacheCleanUpAsync(connectionId, daysToKeep, useLastAccesDate);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LogClient : System.ServiceModel.ClientBase<Log>, Log {
        
        public LogClient() {
        }
        
        public LogClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void WriteLogEntry(LogEntryContract entry, int timeZoneOffsetMinutes) {
            base.Channel.WriteLogEntry(entry, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task WriteLogEntryAsync(LogEntryContract entry, int timeZoneOffsetMinutes) {
            return base.Channel.WriteLogEntryAsync(entry, timeZoneOffsetMinutes);
        }
        
        public LogEntryContract[] GetLogEntriesFiltered(string tenant, string logEventTypeEnum, string applicationNameFilter, string subTypeFilter, string fromDate, string toDate, int timeZoneOffsetMinutes) {
            return base.Channel.GetLogEntriesFiltered(tenant, logEventTypeEnum, applicationNameFilter, subTypeFilter, fromDate, toDate, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task<LogEntryContract[]> GetLogEntriesFilteredAsync(string tenant, string logEventTypeEnum, string applicationNameFilter, string subTypeFilter, string fromDate, string toDate, int timeZoneOffsetMinutes) {
            return base.Channel.GetLogEntriesFilteredAsync(tenant, logEventTypeEnum, applicationNameFilter, subTypeFilter, fromDate, toDate, timeZoneOffsetMinutes);
        }
        
        public void RemoveOldLogEntries(string connectionId, string olderThanDate) {
            base.Channel.RemoveOldLogEntries(connectionId, olderThanDate);
        }
        
        public System.Threading.Tasks.Task RemoveOldLogEntriesAsync(string connectionId, string olderThanDate) {
            return base.Channel.RemoveOldLogEntriesAsync(connectionId, olderThanDate);
        }
    }
}
