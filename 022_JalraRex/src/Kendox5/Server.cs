#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Server")]
    public interface Server {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetConnections", ReplyAction="http://www.kendox.com/InfoShare/Server/GetConnectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetConnectionsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.RemoteConnectionContract[] GetConnections(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetConnections", ReplyAction="http://www.kendox.com/InfoShare/Server/GetConnectionsResponse")]
        System.Threading.Tasks.Task<Kendox5.RemoteConnectionContract[]> GetConnectionsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RemoveConnection", ReplyAction="http://www.kendox.com/InfoShare/Server/RemoveConnectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/RemoveConnectionServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        void RemoveConnection(string connectionId, string remoteConnectionIdToRemove);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RemoveConnection", ReplyAction="http://www.kendox.com/InfoShare/Server/RemoveConnectionResponse")]
        System.Threading.Tasks.Task RemoveConnectionAsync(string connectionId, string remoteConnectionIdToRemove);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetServerInfoServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.ServerInfoContract GetServerInfo(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerInfoResponse")]
        System.Threading.Tasks.Task<Kendox5.ServerInfoContract> GetServerInfoAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerVersion", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetServerVersionServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        string GetServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerVersion", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerVersionResponse")]
        System.Threading.Tasks.Task<string> GetServerVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetLicenceInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetLicenceInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetLicenceInfoServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.LicenceInfoContract GetLicenceInfo(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetLicenceInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetLicenceInfoResponse")]
        System.Threading.Tasks.Task<Kendox5.LicenceInfoContract> GetLicenceInfoAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetConcurrentLicences", ReplyAction="http://www.kendox.com/InfoShare/Server/GetConcurrentLicencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetConcurrentLicencesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.LicenceContract[] GetConcurrentLicences(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetConcurrentLicences", ReplyAction="http://www.kendox.com/InfoShare/Server/GetConcurrentLicencesResponse")]
        System.Threading.Tasks.Task<Kendox5.LicenceContract[]> GetConcurrentLicencesAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetNamedLicences", ReplyAction="http://www.kendox.com/InfoShare/Server/GetNamedLicencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetNamedLicencesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.LicenceContract[] GetNamedLicences(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetNamedLicences", ReplyAction="http://www.kendox.com/InfoShare/Server/GetNamedLicencesResponse")]
        System.Threading.Tasks.Task<Kendox5.LicenceContract[]> GetNamedLicencesAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RetryFailedAnalyzerItems", ReplyAction="http://www.kendox.com/InfoShare/Server/RetryFailedAnalyzerItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/RetryFailedAnalyzerItemsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        void RetryFailedAnalyzerItems(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RetryFailedAnalyzerItems", ReplyAction="http://www.kendox.com/InfoShare/Server/RetryFailedAnalyzerItemsResponse")]
        System.Threading.Tasks.Task RetryFailedAnalyzerItemsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RetryAllAnalyzerItems", ReplyAction="http://www.kendox.com/InfoShare/Server/RetryAllAnalyzerItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/RetryAllAnalyzerItemsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        void RetryAllAnalyzerItems(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/RetryAllAnalyzerItems", ReplyAction="http://www.kendox.com/InfoShare/Server/RetryAllAnalyzerItemsResponse")]
        System.Threading.Tasks.Task RetryAllAnalyzerItemsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetSystemDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetSystemDocumentCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetSystemDocumentCountServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.InfoStoreDocumentCountContract[] GetSystemDocumentCount(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetSystemDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetSystemDocumentCountResponse")]
        System.Threading.Tasks.Task<Kendox5.InfoStoreDocumentCountContract[]> GetSystemDocumentCountAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.AnalyzerDocumentCountContract[] GetAnalyzerDocumentCount(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountResponse")]
        System.Threading.Tasks.Task<Kendox5.AnalyzerDocumentCountContract[]> GetAnalyzerDocumentCountAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAvailableServerLogFiles", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAvailableServerLogFilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetAvailableServerLogFilesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.LogFileInfoContract[] GetAvailableServerLogFiles(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAvailableServerLogFiles", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAvailableServerLogFilesResponse")]
        System.Threading.Tasks.Task<Kendox5.LogFileInfoContract[]> GetAvailableServerLogFilesAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerLog", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerLogResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetServerLogServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        byte[] GetServerLog(string connectionId, string logFile, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetServerLog", ReplyAction="http://www.kendox.com/InfoShare/Server/GetServerLogResponse")]
        System.Threading.Tasks.Task<byte[]> GetServerLogAsync(string connectionId, string logFile, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetFailedAnalyzerDocumentIds", ReplyAction="http://www.kendox.com/InfoShare/Server/GetFailedAnalyzerDocumentIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetFailedAnalyzerDocumentIdsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        string[] GetFailedAnalyzerDocumentIds(string connectionId, string infoStoreId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetFailedAnalyzerDocumentIds", ReplyAction="http://www.kendox.com/InfoShare/Server/GetFailedAnalyzerDocumentIdsResponse")]
        System.Threading.Tasks.Task<string[]> GetFailedAnalyzerDocumentIdsAsync(string connectionId, string infoStoreId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetDatabaseInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetDatabaseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetDatabaseInfoServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.DatabaseInfoContract GetDatabaseInfo(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetDatabaseInfo", ReplyAction="http://www.kendox.com/InfoShare/Server/GetDatabaseInfoResponse")]
        System.Threading.Tasks.Task<Kendox5.DatabaseInfoContract> GetDatabaseInfoAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentIds", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentIdsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        string[] GetAnalyzerDocumentIds(string connectionId, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentIds", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentIdsResponse")]
        System.Threading.Tasks.Task<string[]> GetAnalyzerDocumentIdsAsync(string connectionId, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountAll", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountAllServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        int GetAnalyzerDocumentCountAll(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountAll", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerDocumentCountAllResponse")]
        System.Threading.Tasks.Task<int> GetAnalyzerDocumentCountAllAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerFaildDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerFaildDocumentCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerFaildDocumentCountServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        int GetAnalyzerFaildDocumentCount(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetAnalyzerFaildDocumentCount", ReplyAction="http://www.kendox.com/InfoShare/Server/GetAnalyzerFaildDocumentCountResponse")]
        System.Threading.Tasks.Task<int> GetAnalyzerFaildDocumentCountAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/SetTraceLevel", ReplyAction="http://www.kendox.com/InfoShare/Server/SetTraceLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/SetTraceLevelServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        void SetTraceLevel(string connectionId, string traceSwitch, int traceLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/SetTraceLevel", ReplyAction="http://www.kendox.com/InfoShare/Server/SetTraceLevelResponse")]
        System.Threading.Tasks.Task SetTraceLevelAsync(string connectionId, string traceSwitch, int traceLevel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTraceLevel", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTraceLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetTraceLevelServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        int GetTraceLevel(string connectionId, string traceSwitch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTraceLevel", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTraceLevelResponse")]
        System.Threading.Tasks.Task<int> GetTraceLevelAsync(string connectionId, string traceSwitch);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/EncryptString", ReplyAction="http://www.kendox.com/InfoShare/Server/EncryptStringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/EncryptStringServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        string EncryptString(string tenantName, string input, int lifeTimeSeconds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/EncryptString", ReplyAction="http://www.kendox.com/InfoShare/Server/EncryptStringResponse")]
        System.Threading.Tasks.Task<string> EncryptStringAsync(string tenantName, string input, int lifeTimeSeconds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/DecryptString", ReplyAction="http://www.kendox.com/InfoShare/Server/DecryptStringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/DecryptStringServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        string DecryptString(string tenantName, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/DecryptString", ReplyAction="http://www.kendox.com/InfoShare/Server/DecryptStringResponse")]
        System.Threading.Tasks.Task<string> DecryptStringAsync(string tenantName, string input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetDocumentsToAnalyze", ReplyAction="http://www.kendox.com/InfoShare/Server/GetDocumentsToAnalyzeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetDocumentsToAnalyzeServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.DocumentToAnalyzeContract[] GetDocumentsToAnalyze(string connectionId, int resultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetDocumentsToAnalyze", ReplyAction="http://www.kendox.com/InfoShare/Server/GetDocumentsToAnalyzeResponse")]
        System.Threading.Tasks.Task<Kendox5.DocumentToAnalyzeContract[]> GetDocumentsToAnalyzeAsync(string connectionId, int resultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetSystemCultures", ReplyAction="http://www.kendox.com/InfoShare/Server/GetSystemCulturesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetSystemCulturesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.CultureInfoContract[] GetSystemCultures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetSystemCultures", ReplyAction="http://www.kendox.com/InfoShare/Server/GetSystemCulturesResponse")]
        System.Threading.Tasks.Task<Kendox5.CultureInfoContract[]> GetSystemCulturesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTicks", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTicksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTicksServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.TimeSpanContract GetTimeSpanFromTicks(long ticks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTicks", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTicksResponse")]
        System.Threading.Tasks.Task<Kendox5.TimeSpanContract> GetTimeSpanFromTicksAsync(long ticks);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTime", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTimeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTimeServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        Kendox5.TimeSpanContract GetTimeSpanFromTime(Kendox5.TimeSpanContract timeSpan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTime", ReplyAction="http://www.kendox.com/InfoShare/Server/GetTimeSpanFromTimeResponse")]
        System.Threading.Tasks.Task<Kendox5.TimeSpanContract> GetTimeSpanFromTimeAsync(Kendox5.TimeSpanContract timeSpan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/CacheCleanUp", ReplyAction="http://www.kendox.com/InfoShare/Server/CacheCleanUpResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Server/CacheCleanUpServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" )]
        void CacheCleanUp(string connectionId, int daysToKeep, bool useLastAccesDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Server/CacheCleanUp", ReplyAction="http://www.kendox.com/InfoShare/Server/CacheCleanUpResponse")]
        System.Threading.Tasks.Task CacheCleanUpAsync(string connectionId, int daysToKeep, bool useLastAccesDate);
    }
}

#pragma warning restore 1591
