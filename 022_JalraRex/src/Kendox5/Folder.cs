namespace JalraRex.Kendox5
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Folder")]
    public interface Folder
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/GetFolderServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem" +
            ".Service.Fault")]
        JalraRex.Kendox5.FolderContract GetFolder(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderContract> GetFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/CreateFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/CreateFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/CreateFolderServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem" +
            ".Service.Fault")]
        JalraRex.Kendox5.FolderContract CreateFolder(string connectionId, JalraRex.Kendox5.FolderContract folder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/CreateFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/CreateFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderContract> CreateFolderAsync(string connectionId, JalraRex.Kendox5.FolderContract folder);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/DeleteFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/DeleteFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/DeleteFolderServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem" +
            ".Service.Fault")]
        void DeleteFolder(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/DeleteFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/DeleteFolderResponse")]
        System.Threading.Tasks.Task DeleteFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/UpdateFolderServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem" +
            ".Service.Fault")]
        JalraRex.Kendox5.FolderContract UpdateFolder(string connectionId, JalraRex.Kendox5.FolderContract folder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderContract> UpdateFolderAsync(string connectionId, JalraRex.Kendox5.FolderContract folder);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/SetFolderColumnConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Folder/SetFolderColumnConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/SetFolderColumnConfigurationServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void SetFolderColumnConfiguration(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, JalraRex.Kendox5.ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/SetFolderColumnConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Folder/SetFolderColumnConfigurationResponse")]
        System.Threading.Tasks.Task SetFolderColumnConfigurationAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, JalraRex.Kendox5.ColumnConfigurationContract columnConfiguration, bool setAsMasterConfiguration);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void ResetFolderColumnConfiguration(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationResponse")]
        System.Threading.Tasks.Task ResetFolderColumnConfigurationAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForUserId", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForUserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForUser" +
            "IdServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void ResetFolderColumnConfigurationForUserId(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForUserId", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForUserIdResponse")]
        System.Threading.Tasks.Task ResetFolderColumnConfigurationForUserIdAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForAllUsers", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForAllUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForAllUs" +
            "ersServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void ResetFolderColumnConfigurationForAllUsers(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForAllUsers", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetFolderColumnConfigurationForAllUsersResponse")]
        System.Threading.Tasks.Task ResetFolderColumnConfigurationForAllUsersAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetAllFolderColumnConfigurations", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetAllFolderColumnConfigurationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/ResetAllFolderColumnConfigurationsSe" +
            "rviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void ResetAllFolderColumnConfigurations(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/ResetAllFolderColumnConfigurations", ReplyAction="http://www.kendox.com/InfoShare/Folder/ResetAllFolderColumnConfigurationsResponse")]
        System.Threading.Tasks.Task ResetAllFolderColumnConfigurationsAsync(string connectionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetSubFolders", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetSubFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/GetSubFoldersServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubS" +
            "ystem.Service.Fault")]
        JalraRex.Kendox5.FolderContract GetSubFolders(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetSubFolders", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetSubFoldersResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderContract> GetSubFoldersAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/GetSearchFolderServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.SearchFolderContract GetSearchFolder(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetSearchFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchFolderContract> GetSearchFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/CreateSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/CreateSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/CreateSearchFolderServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.SearchFolderContract CreateSearchFolder(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/CreateSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/CreateSearchFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchFolderContract> CreateSearchFolderAsync(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/UpdateSearchFolderServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.SearchFolderContract UpdateSearchFolder(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateSearchFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchFolderContract> UpdateSearchFolderAsync(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetDefaultSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetDefaultSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/GetDefaultSearchFolderServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.SearchFolderContract GetDefaultSearchFolder(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/GetDefaultSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/GetDefaultSearchFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchFolderContract> GetDefaultSearchFolderAsync(string connectionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateDefaultSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateDefaultSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/UpdateDefaultSearchFolderServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.SearchFolderContract UpdateDefaultSearchFolder(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/UpdateDefaultSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/UpdateDefaultSearchFolderResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SearchFolderContract> UpdateDefaultSearchFolderAsync(string connectionId, JalraRex.Kendox5.SearchFolderContract searchFolder);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/MoveFolderElement", ReplyAction="http://www.kendox.com/InfoShare/Folder/MoveFolderElementResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/MoveFolderElementServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void MoveFolderElement(string connectionId, JalraRex.Kendox5.FolderPathContract sourceFolderElementPath, JalraRex.Kendox5.FolderPathContract targetFolderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/MoveFolderElement", ReplyAction="http://www.kendox.com/InfoShare/Folder/MoveFolderElementResponse")]
        System.Threading.Tasks.Task MoveFolderElementAsync(string connectionId, JalraRex.Kendox5.FolderPathContract sourceFolderElementPath, JalraRex.Kendox5.FolderPathContract targetFolderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RenameFolderElement", ReplyAction="http://www.kendox.com/InfoShare/Folder/RenameFolderElementResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/RenameFolderElementServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RenameFolderElement(string connectionId, JalraRex.Kendox5.FolderPathContract folderElementPath, JalraRex.Kendox5.StringGlobalContract newName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RenameFolderElement", ReplyAction="http://www.kendox.com/InfoShare/Folder/RenameFolderElementResponse")]
        System.Threading.Tasks.Task RenameFolderElementAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderElementPath, JalraRex.Kendox5.StringGlobalContract newName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RemoveElementFromFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/RemoveElementFromFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/RemoveElementFromFolderServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveElementFromFolder(string connectionId, JalraRex.Kendox5.FolderPathContract folderElementPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RemoveElementFromFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/RemoveElementFromFolderResponse")]
        System.Threading.Tasks.Task RemoveElementFromFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderElementPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RemoveElementsFromFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/RemoveElementsFromFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/RemoveElementsFromFolderServiceE" +
            "xceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveElementsFromFolder(string connectionId, JalraRex.Kendox5.FolderPathContract[] folderElementPaths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/RemoveElementsFromFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/RemoveElementsFromFolderResponse")]
        System.Threading.Tasks.Task RemoveElementsFromFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract[] folderElementPaths);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocument", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string AddFolderElementDocument(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string documentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocument", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentResponse")]
        System.Threading.Tasks.Task<string> AddFolderElementDocumentAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string documentId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocuments", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentsServiceE" +
            "xceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string[] AddFolderElementDocuments(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string[] documentIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocuments", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementDocumentsResponse")]
        System.Threading.Tasks.Task<string[]> AddFolderElementDocumentsAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string[] documentIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcess", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string AddFolderElementProcess(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string processId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcess", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessResponse")]
        System.Threading.Tasks.Task<string> AddFolderElementProcessAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string processId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcesses", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessesServi" +
            "ceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string[] AddFolderElementProcesses(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string[] processIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcesses", ReplyAction="http://www.kendox.com/InfoShare/Folder/AddFolderElementProcessesResponse")]
        System.Threading.Tasks.Task<string[]> AddFolderElementProcessesAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath, string[] processIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/FindFolders", ReplyAction="http://www.kendox.com/InfoShare/Folder/FindFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/FindFoldersServiceExceptionFaul" +
            "t", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.FolderPathContract[] FindFolders(string connectionId, JalraRex.Kendox5.FolderSearchOptionContract searchOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/FindFolders", ReplyAction="http://www.kendox.com/InfoShare/Folder/FindFoldersResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderPathContract[]> FindFoldersAsync(string connectionId, JalraRex.Kendox5.FolderSearchOptionContract searchOptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/DeleteSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/DeleteSearchFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Folder/DeleteSearchFolderServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteSearchFolder(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Folder/DeleteSearchFolder", ReplyAction="http://www.kendox.com/InfoShare/Folder/DeleteSearchFolderResponse")]
        System.Threading.Tasks.Task DeleteSearchFolderAsync(string connectionId, JalraRex.Kendox5.FolderPathContract folderPath);
    }
}
