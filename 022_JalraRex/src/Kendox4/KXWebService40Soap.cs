#pragma warning disable 1591

namespace JalraRex.Kendox4 {
    using System;
    using System.Xml.Serialization;
    
    
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/", ConfigurationName="Kendox4.KXWebService40Soap")]
    public interface KXWebService40Soap {

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteProcessTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteProcessTemplates(string userGuid, string[] processTemplateIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteProcessTemplates", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteProcessTemplatesAsync(string userGuid, string[] processTemplateIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TestLicenceFeature", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TestLicenceFeature(string userGuid, string licenseFeatureName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TestLicenceFeature", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TestLicenceFeatureAsync(string userGuid, string licenseFeatureName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentsZipped", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentsZippedResponse GetDocumentsZipped(GetDocumentsZippedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentsZipped", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentsZippedResponse> GetDocumentsZippedAsync(GetDocumentsZippedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveLatestVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RemoveLatestVersion(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveLatestVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveLatestVersionAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Rename", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Rename(string userGuid, string documentID, string storeID, string newName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Rename", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RenameAsync(string userGuid, string documentID, string storeID, string newName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Print", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Print(string userGuid, string documentID, string storeID, string printerName, string pageRangeOrSelection, short numberOfCopies, bool collate, bool scaleToFitInFullPage, bool printAlignmentCenter, bool printLandscape);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Print", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> PrintAsync(string userGuid, string documentID, string storeID, string printerName, string pageRangeOrSelection, short numberOfCopies, bool collate, bool scaleToFitInFullPage, bool printAlignmentCenter, bool printLandscape);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPrinterList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetPrinterList(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPrinterList", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetPrinterListAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RemoveVersion(string userGuid, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveVersionAsync(string userGuid, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCommonDefinitions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetCommonDefinitionsResponse GetCommonDefinitions(GetCommonDefinitionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCommonDefinitions", ReplyAction="*")]
        System.Threading.Tasks.Task<GetCommonDefinitionsResponse> GetCommonDefinitionsAsync(GetCommonDefinitionsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CanEditSchemaInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CanEditSchemaInfo(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CanEditSchemaInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CanEditSchemaInfoAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CanEditUserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CanEditUserInfo(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CanEditUserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CanEditUserInfoAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/PreLoad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool PreLoad(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/PreLoad", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> PreLoadAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateUrlIntegrationLinksForDocuments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateUrlIntegrationLinksForDocumentsResponse CreateUrlIntegrationLinksForDocuments(CreateUrlIntegrationLinksForDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateUrlIntegrationLinksForDocuments", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateUrlIntegrationLinksForDocumentsResponse> CreateUrlIntegrationLinksForDocumentsAsync(CreateUrlIntegrationLinksForDocumentsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemporaryReleasedDossiersForExtension", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemporaryReleasedDossiersForExtensionResponse GetTemporaryReleasedDossiersForExtension(GetTemporaryReleasedDossiersForExtensionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemporaryReleasedDossiersForExtension", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemporaryReleasedDossiersForExtensionResponse> GetTemporaryReleasedDossiersForExtensionAsync(GetTemporaryReleasedDossiersForExtensionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemporaryReleasedDossierFiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetTemporaryReleasedDossierFilesResponse GetTemporaryReleasedDossierFiles(GetTemporaryReleasedDossierFilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemporaryReleasedDossierFiles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetTemporaryReleasedDossierFilesResponse> GetTemporaryReleasedDossierFilesAsync(GetTemporaryReleasedDossierFilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAccessLogList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAccessLogListResponse GetAccessLogList(GetAccessLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAccessLogList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAccessLogListResponse> GetAccessLogListAsync(GetAccessLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetHistoryLogList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetHistoryLogListResponse GetHistoryLogList(GetHistoryLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetHistoryLogList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetHistoryLogListResponse> GetHistoryLogListAsync(GetHistoryLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFullTextDiff", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetFullTextDiffResponse GetFullTextDiff(GetFullTextDiffRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFullTextDiff", ReplyAction="*")]
        System.Threading.Tasks.Task<GetFullTextDiffResponse> GetFullTextDiffAsync(GetFullTextDiffRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSubscriptionList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSubscriptionListResponse GetSubscriptionList(GetSubscriptionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSubscriptionList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSubscriptionListResponse> GetSubscriptionListAsync(GetSubscriptionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetChangeLogList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetChangeLogListResponse GetChangeLogList(GetChangeLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetChangeLogList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetChangeLogListResponse> GetChangeLogListAsync(GetChangeLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckSignatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckSignaturesResponse CheckSignatures(CheckSignaturesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckSignatures", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckSignaturesResponse> CheckSignaturesAsync(CheckSignaturesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RenameFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderInfo RenameFolder(string userGuid, string folderName, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RenameFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderInfo> RenameFolderAsync(string userGuid, string folderName, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RenameDocumentInFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void RenameDocumentInFolder(string userGuid, string documentID, string newName, string parentFolderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RenameDocumentInFolder", ReplyAction="*")]
        System.Threading.Tasks.Task RenameDocumentInFolderAsync(string userGuid, string documentID, string newName, string parentFolderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetSearchFolderColumns", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetSearchFolderColumns(string userGuid, string folderPath, SSearchFolderColumnsConfig searchFolderColumnsConfig, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetSearchFolderColumns", ReplyAction="*")]
        System.Threading.Tasks.Task SetSearchFolderColumnsAsync(string userGuid, string folderPath, SSearchFolderColumnsConfig searchFolderColumnsConfig, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditSearchFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void EditSearchFolder(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditSearchFolder", ReplyAction="*")]
        System.Threading.Tasks.Task EditSearchFolderAsync(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderInfo EditFolder(string userGuid, SFolderData folder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderInfo> EditFolderAsync(string userGuid, SFolderData folder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateSearchFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CreateSearchFolder(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateSearchFolder", ReplyAction="*")]
        System.Threading.Tasks.Task CreateSearchFolderAsync(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateSearchFolderSimple", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderInfo CreateSearchFolderSimple(string userGuid, string folderPath, string folderName, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateSearchFolderSimple", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderInfo> CreateSearchFolderSimpleAsync(string userGuid, string folderPath, string folderName, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderInfo CreateFolder(string userGuid, string folderPath, string folderName, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderInfo> CreateFolderAsync(string userGuid, string folderPath, string folderName, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteSearchFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteSearchFolder(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteSearchFolder", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteSearchFolderAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteFolder(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteFolder", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteFolderAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteFolderReference", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteFolderReference(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteFolderReference", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteFolderReferenceAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetFolderProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetFolderProperties(string userGuid, string folderPath, string[] properties, bool includeSubFolders, bool inheritFromParent, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetFolderProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetFolderPropertiesAsync(string userGuid, string folderPath, string[] properties, bool includeSubFolders, bool inheritFromParent, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ResetFolderProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ResetFolderProperties(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ResetFolderProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ResetFolderPropertiesAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DecryptURL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DecryptURL(string url);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DecryptURL", ReplyAction="*")]
        System.Threading.Tasks.Task<string> DecryptURLAsync(string url);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EncryptURL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EncryptURL(string url, int lifetime);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EncryptURL", ReplyAction="*")]
        System.Threading.Tasks.Task<string> EncryptURLAsync(string url, int lifetime);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ModifyAnnotationStamp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ModifyAnnotationStamp(string userGuid, string stamp, StampModifier stampModifier);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ModifyAnnotationStamp", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ModifyAnnotationStampAsync(string userGuid, string stamp, StampModifier stampModifier);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllAnnotationStamps", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetAllAnnotationStamps(string userGuid, StampValidity stampValidity);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllAnnotationStamps", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetAllAnnotationStampsAsync(string userGuid, StampValidity stampValidity);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveDefaultRectangleAnnotation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveDefaultRectangleAnnotation(string userGuid, bool isTransparent, int colorARGB, string securityLevel);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveDefaultRectangleAnnotation", ReplyAction="*")]
        System.Threading.Tasks.Task SaveDefaultRectangleAnnotationAsync(string userGuid, bool isTransparent, int colorARGB, string securityLevel);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDefaultRectangleAnnotation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDefaultRectangleAnnotation(string userGuid, bool isTransparent);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDefaultRectangleAnnotation", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDefaultRectangleAnnotationAsync(string userGuid, bool isTransparent);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllLifeCycles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllLifeCyclesResponse GetAllLifeCycles(GetAllLifeCyclesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllLifeCycles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllLifeCyclesResponse> GetAllLifeCyclesAsync(GetAllLifeCyclesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLifeCycle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SLifeCycle GetLifeCycle(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLifeCycle", ReplyAction="*")]
        System.Threading.Tasks.Task<SLifeCycle> GetLifeCycleAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSuccessorLifeCycleStates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSuccessorLifeCycleStatesResponse GetSuccessorLifeCycleStates(GetSuccessorLifeCycleStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSuccessorLifeCycleStates", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSuccessorLifeCycleStatesResponse> GetSuccessorLifeCycleStatesAsync(GetSuccessorLifeCycleStatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProtectionDomains", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllProtectionDomainsResponse GetAllProtectionDomains(GetAllProtectionDomainsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProtectionDomains", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllProtectionDomainsResponse> GetAllProtectionDomainsAsync(GetAllProtectionDomainsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProtectionDomainsWithRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllProtectionDomainsWithRightsResponse GetAllProtectionDomainsWithRights(GetAllProtectionDomainsWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProtectionDomainsWithRights", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllProtectionDomainsWithRightsResponse> GetAllProtectionDomainsWithRightsAsync(GetAllProtectionDomainsWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetNextVersionNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetNextVersionNumber(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetNextVersionNumber", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetNextVersionNumberAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetOverlayDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOverlayDocumentResponse GetOverlayDocument(GetOverlayDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetOverlayDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOverlayDocumentResponse> GetOverlayDocumentAsync(GetOverlayDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetOverlayDocumentConverted", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOverlayDocumentConvertedResponse GetOverlayDocumentConverted(GetOverlayDocumentConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetOverlayDocumentConverted", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOverlayDocumentConvertedResponse> GetOverlayDocumentConvertedAsync(GetOverlayDocumentConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProcessTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllProcessTemplatesResponse GetAllProcessTemplates(GetAllProcessTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllProcessTemplates", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllProcessTemplatesResponse> GetAllProcessTemplatesAsync(GetAllProcessTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateProcessResponse CreateProcess(CreateProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateProcessResponse> CreateProcessAsync(CreateProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreatePropertyCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreatePropertyCategory(string userGuid, string currentCulture, string currentUICulture, SPropertyCategory propertyCategory);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreatePropertyCategory", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CreatePropertyCategoryAsync(string userGuid, string currentCulture, string currentUICulture, SPropertyCategory propertyCategory);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/StartProcessTasks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void StartProcessTasks(string userGuid, string processID, string[] userIDsForFirstTask, bool editingByAll);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/StartProcessTasks", ReplyAction="*")]
        System.Threading.Tasks.Task StartProcessTasksAsync(string userGuid, string processID, string[] userIDsForFirstTask, bool editingByAll);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcessWithoutTasks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateProcessWithoutTasksResponse CreateProcessWithoutTasks(CreateProcessWithoutTasksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcessWithoutTasks", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateProcessWithoutTasksResponse> CreateProcessWithoutTasksAsync(CreateProcessWithoutTasksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AssumeAssignedTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AssumeAssignedTask(string userGuid, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AssumeAssignedTask", ReplyAction="*")]
        System.Threading.Tasks.Task AssumeAssignedTaskAsync(string userGuid, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TakeActiveAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void TakeActiveAction(string userGuid, string processID, bool resumeAll, string[] userIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TakeActiveAction", ReplyAction="*")]
        System.Threading.Tasks.Task TakeActiveActionAsync(string userGuid, string processID, bool resumeAll, string[] userIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SProcess GetProcess(string userGuid, string processID, string formatCulture, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<SProcess> GetProcessAsync(string userGuid, string processID, string formatCulture, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteCurrentTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CompleteCurrentTask(string userGuid, string processID, string taskComment, string processComment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteCurrentTask", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CompleteCurrentTaskAsync(string userGuid, string processID, string taskComment, string processComment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CompleteProcess(string userGuid, string processID, string comment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteProcess", ReplyAction="*")]
        System.Threading.Tasks.Task CompleteProcessAsync(string userGuid, string processID, string comment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteOngoingProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void CompleteOngoingProcess(string userGuid, string processID, string comment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CompleteOngoingProcess", ReplyAction="*")]
        System.Threading.Tasks.Task CompleteOngoingProcessAsync(string userGuid, string processID, string comment);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AssignTask", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AssignTask(string userGuid, string processID, string dueDate, string[] userAndGroupIDs, string description, bool editionByAll, bool removeCurrentUsers, bool assignedUsersOnly, string formatCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AssignTask", ReplyAction="*")]
        System.Threading.Tasks.Task AssignTaskAsync(string userGuid, string processID, string dueDate, string[] userAndGroupIDs, string description, bool editionByAll, bool removeCurrentUsers, bool assignedUsersOnly, string formatCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddDocumentsToProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AddDocumentsToProcess(string userGuid, string formatCulture, string schemaCulture, string[] documentIDs, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddDocumentsToProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> AddDocumentsToProcessAsync(string userGuid, string formatCulture, string schemaCulture, string[] documentIDs, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentsFromProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentsFromProcessResponse GetDocumentsFromProcess(GetDocumentsFromProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentsFromProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentsFromProcessResponse> GetDocumentsFromProcessAsync(GetDocumentsFromProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveDocumentFromProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RemoveDocumentFromProcess(string userGuid, string currentCulture, string currentUICulture, string documentID, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveDocumentFromProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RemoveDocumentFromProcessAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/MoveDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MoveDocument(string userGuid, string currentCulture, string currentUICulture, string sourcePath, string targetPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/MoveDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> MoveDocumentAsync(string userGuid, string currentCulture, string currentUICulture, string sourcePath, string targetPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SendDocumentsByEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SendDocumentsByEmail(string userGuid, string culture, string uiCulture, string[] documentIDs, bool includeAnnotations, bool includeSignatures, SMailItem mailItem);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SendDocumentsByEmail", ReplyAction="*")]
        System.Threading.Tasks.Task SendDocumentsByEmailAsync(string userGuid, string culture, string uiCulture, string[] documentIDs, bool includeAnnotations, bool includeSignatures, SMailItem mailItem);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SendEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SendEmail(string userGuid, string culture, string uiCulture, SMailItem mailItem);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SendEmail", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendEmailAsync(string userGuid, string culture, string uiCulture, SMailItem mailItem);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddAccessLogEntry", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddAccessLogEntry(string userGuid, string documentID, string storeID, string accessType);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddAccessLogEntry", ReplyAction="*")]
        System.Threading.Tasks.Task AddAccessLogEntryAsync(string userGuid, string documentID, string storeID, string accessType);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddSubscription(string userGuid, string documentID, string storeID, SSubscription subscription);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddSubscription", ReplyAction="*")]
        System.Threading.Tasks.Task AddSubscriptionAsync(string userGuid, string documentID, string storeID, SSubscription subscription);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void RemoveSubscription(string userGuid, string documentID, string storeID, string userID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveSubscription", ReplyAction="*")]
        System.Threading.Tasks.Task RemoveSubscriptionAsync(string userGuid, string documentID, string storeID, string userID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateDocumentFromTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateDocumentFromTemplateResponse CreateDocumentFromTemplate(CreateDocumentFromTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateDocumentFromTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateDocumentFromTemplateResponse> CreateDocumentFromTemplateAsync(CreateDocumentFromTemplateRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLicensedApplicationIntegrationUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetLicensedApplicationIntegrationUser(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLicensedApplicationIntegrationUser", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetLicensedApplicationIntegrationUserAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLicensedNamedUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetLicensedNamedUser(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLicensedNamedUser", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetLicensedNamedUserAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemplateFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTemplateFolderPath(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTemplateFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetTemplateFolderPathAsync(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetTemplateFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetTemplateFolderPath(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetTemplateFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task SetTemplateFolderPathAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetModuleFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetModuleFolderPath(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetModuleFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetModuleFolderPathAsync(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetModuleFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetModuleFolderPath(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetModuleFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task SetModuleFolderPathAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLastSelectedFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetLastSelectedFolderPath(string userGuid, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetLastSelectedFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetLastSelectedFolderPathAsync(string userGuid, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetLastSelectedFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetLastSelectedFolderPath(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetLastSelectedFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task SetLastSelectedFolderPathAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetClientSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SClientSettings GetClientSettings(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetClientSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<SClientSettings> GetClientSettingsAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProtectionDomain", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateProtectionDomainResponse CreateProtectionDomain(CreateProtectionDomainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProtectionDomain", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateProtectionDomainResponse> CreateProtectionDomainAsync(CreateProtectionDomainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditProtectionDomain", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EditProtectionDomainResponse EditProtectionDomain(EditProtectionDomainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditProtectionDomain", ReplyAction="*")]
        System.Threading.Tasks.Task<EditProtectionDomainResponse> EditProtectionDomainAsync(EditProtectionDomainRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteProtectionDomain", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteProtectionDomain(string userGuid, string protectionDomainID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteProtectionDomain", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteProtectionDomainAsync(string userGuid, string protectionDomainID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateDocumentReminder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateDocumentReminderResponse CreateDocumentReminder(CreateDocumentReminderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateDocumentReminder", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateDocumentReminderResponse> CreateDocumentReminderAsync(CreateDocumentReminderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetThumbnailList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetThumbnailListResponse GetThumbnailList(GetThumbnailListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetThumbnailList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetThumbnailListResponse> GetThumbnailListAsync(GetThumbnailListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateRemindersForDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateRemindersForDocumentResponse UpdateRemindersForDocument(UpdateRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateRemindersForDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateRemindersForDocumentResponse> UpdateRemindersForDocumentAsync(UpdateRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRemindersForDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllRemindersForDocumentResponse GetAllRemindersForDocument(GetAllRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRemindersForDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllRemindersForDocumentResponse> GetAllRemindersForDocumentAsync(GetAllRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRemindersForDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteRemindersForDocumentResponse DeleteRemindersForDocument(DeleteRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRemindersForDocument", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteRemindersForDocumentResponse> DeleteRemindersForDocumentAsync(DeleteRemindersForDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateTemporaryReleasedDossierFiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateTemporaryReleasedDossierFiles(string userGuid, string[] documentIDs, string dossierGuid, string dossierPictureGuid, string dossierID, string dossierExtension, string startDate, string endDate, string[] userIDs, string[] groupIDs, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateTemporaryReleasedDossierFiles", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CreateTemporaryReleasedDossierFilesAsync(string userGuid, string[] documentIDs, string dossierGuid, string dossierPictureGuid, string dossierID, string dossierExtension, string startDate, string endDate, string[] userIDs, string[] groupIDs, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetReleaseHandlersForDossier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetReleaseHandlersForDossierResponse GetReleaseHandlersForDossier(GetReleaseHandlersForDossierRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetReleaseHandlersForDossier", ReplyAction="*")]
        System.Threading.Tasks.Task<GetReleaseHandlersForDossierResponse> GetReleaseHandlersForDossierAsync(GetReleaseHandlersForDossierRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteReleaseHandlers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeleteReleaseHandlersResponse DeleteReleaseHandlers(DeleteReleaseHandlersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteReleaseHandlers", ReplyAction="*")]
        System.Threading.Tasks.Task<DeleteReleaseHandlersResponse> DeleteReleaseHandlersAsync(DeleteReleaseHandlersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateReleaseHandlers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateReleaseHandlersResponse UpdateReleaseHandlers(UpdateReleaseHandlersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateReleaseHandlers", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateReleaseHandlersResponse> UpdateReleaseHandlersAsync(UpdateReleaseHandlersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TestURL", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void TestURL(string url, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TestURL", ReplyAction="*")]
        System.Threading.Tasks.Task TestURLAsync(string url, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcessTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreateProcessTemplate(string userGuid, SProcessTemplateExt newProcessTemplate, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateProcessTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CreateProcessTemplateAsync(string userGuid, SProcessTemplateExt newProcessTemplate, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditProcessTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string EditProcessTemplate(string userGuid, SProcessTemplateExt processTemplate, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditProcessTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<string> EditProcessTemplateAsync(string userGuid, SProcessTemplateExt processTemplate, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCheckOutState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckOutStateEnum GetCheckOutState(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCheckOutState", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckOutStateEnum> GetCheckOutStateAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckPropertiesResponse CheckProperties(CheckPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckPropertiesResponse> CheckPropertiesAsync(CheckPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SearchJSON", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchJSONResponse SearchJSON(SearchJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SearchJSON", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchJSONResponse> SearchJSONAsync(SearchJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Search", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchResponse Search(SearchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Search", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchResponse> SearchAsync(SearchRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAutoSuggest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAutoSuggestResponse GetAutoSuggest(GetAutoSuggestRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAutoSuggest", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAutoSuggestResponse> GetAutoSuggestAsync(GetAutoSuggestRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SearchCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SearchCountResponse SearchCount(SearchCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SearchCount", ReplyAction="*")]
        System.Threading.Tasks.Task<SearchCountResponse> SearchCountAsync(SearchCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFolderData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderData GetFolderData(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFolderData", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderData> GetFolderDataAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TranslateFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string TranslateFolderPath(string userGuid, string pathToTranslate, string sourceCulture, string targetCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/TranslateFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task<string> TranslateFolderPathAsync(string userGuid, string pathToTranslate, string sourceCulture, string targetCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangeMobileNumber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void ChangeMobileNumber(string userGuid, string mobileNumber);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangeMobileNumber", ReplyAction="*")]
        System.Threading.Tasks.Task ChangeMobileNumberAsync(string userGuid, string mobileNumber);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangePassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ChangePassword(string userGuid, string oldPassword, string newPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ChangePasswordAsync(string userGuid, string oldPassword, string newPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangePasswordForUserID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ChangePasswordForUserID(string userGuid, string userID, string newPassword, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ChangePasswordForUserID", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> ChangePasswordForUserIDAsync(string userGuid, string userID, string newPassword, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllSearchFolderDataResponse GetAllSearchFolderData(GetAllSearchFolderDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderData", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllSearchFolderDataResponse> GetAllSearchFolderDataAsync(GetAllSearchFolderDataRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllFolderInfoResponse GetAllFolderInfo(GetAllFolderInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllFolderInfoResponse> GetAllFolderInfoAsync(GetAllFolderInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveDocumentsFromFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void RemoveDocumentsFromFolder(string userGuid, string currentUICulture, string[] documentIDs, string folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveDocumentsFromFolder", ReplyAction="*")]
        System.Threading.Tasks.Task RemoveDocumentsFromFolderAsync(string userGuid, string currentUICulture, string[] documentIDs, string folderPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderInfoFromFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllSearchFolderInfoFromFolderResponse GetAllSearchFolderInfoFromFolder(GetAllSearchFolderInfoFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderInfoFromFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllSearchFolderInfoFromFolderResponse> GetAllSearchFolderInfoFromFolderAsync(GetAllSearchFolderInfoFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfoFromFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllFolderInfoFromFolderResponse GetAllFolderInfoFromFolder(GetAllFolderInfoFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfoFromFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllFolderInfoFromFolderResponse> GetAllFolderInfoFromFolderAsync(GetAllFolderInfoFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfoAlongFolderPath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SFolderInfo GetAllFolderInfoAlongFolderPath(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllFolderInfoAlongFolderPath", ReplyAction="*")]
        System.Threading.Tasks.Task<SFolderInfo> GetAllFolderInfoAlongFolderPathAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/FindNextFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string FindNextFolder(string userGuid, string startFolderPath, string schemaLanguage, string searchString, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/FindNextFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<string> FindNextFolderAsync(string userGuid, string startFolderPath, string schemaLanguage, string searchString, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderDataFromFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllSearchFolderDataFromFolderResponse GetAllSearchFolderDataFromFolder(GetAllSearchFolderDataFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllSearchFolderDataFromFolder", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllSearchFolderDataFromFolderResponse> GetAllSearchFolderDataFromFolderAsync(GetAllSearchFolderDataFromFolderRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSearchFolderData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SSearchFolderData GetSearchFolderData(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSearchFolderData", ReplyAction="*")]
        System.Threading.Tasks.Task<SSearchFolderData> GetSearchFolderDataAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDefaultSearchFolderData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SSearchFolderData GetDefaultSearchFolderData(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDefaultSearchFolderData", ReplyAction="*")]
        System.Threading.Tasks.Task<SSearchFolderData> GetDefaultSearchFolderDataAsync(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllInfoStores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllInfoStoresResponse GetAllInfoStores(GetAllInfoStoresRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllInfoStores", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllInfoStoresResponse> GetAllInfoStoresAsync(GetAllInfoStoresRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessStore", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SInfoStore GetProcessStore(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessStore", ReplyAction="*")]
        System.Threading.Tasks.Task<SInfoStore> GetProcessStoreAsync(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSignatureFileResponse GetSignatureFile(GetSignatureFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureFile", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSignatureFileResponse> GetSignatureFileAsync(GetSignatureFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/HasSignatureReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool HasSignatureReport(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/HasSignatureReport", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> HasSignatureReportAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSignatureReportResponse GetSignatureReport(GetSignatureReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureReport", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSignatureReportResponse> GetSignatureReportAsync(GetSignatureReportRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSignatures(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatures", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetSignaturesAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileJSON", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SDocumentResult GetDocumentFileJSON(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SAnnotationSpecifier annotations, AccessTypesEnum accessType);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileJSON", ReplyAction="*")]
        System.Threading.Tasks.Task<SDocumentResult> GetDocumentFileJSONAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SAnnotationSpecifier annotations, AccessTypesEnum accessType);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileResponse GetDocumentFile(GetDocumentFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFile", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileResponse> GetDocumentFileAsync(GetDocumentFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileEncoded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileEncodedResponse GetDocumentFileEncoded(GetDocumentFileEncodedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileEncoded", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileEncodedResponse> GetDocumentFileEncodedAsync(GetDocumentFileEncodedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileConverted", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileConvertedResponse GetDocumentFileConverted(GetDocumentFileConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileConverted", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileConvertedResponse> GetDocumentFileConvertedAsync(GetDocumentFileConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ConvertFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConvertFileResponse ConvertFile(ConvertFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/ConvertFile", ReplyAction="*")]
        System.Threading.Tasks.Task<ConvertFileResponse> ConvertFileAsync(ConvertFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetConverterProfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetConverterProfilesResponse GetConverterProfiles(GetConverterProfilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetConverterProfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetConverterProfilesResponse> GetConverterProfilesAsync(GetConverterProfilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileWithTransactionResponse GetDocumentFileWithTransaction(GetDocumentFileWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileWithTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileWithTransactionResponse> GetDocumentFileWithTransactionAsync(GetDocumentFileWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileVersionWithTransactionResponse GetDocumentFileVersionWithTransaction(GetDocumentFileVersionWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionWithTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileVersionWithTransactionResponse> GetDocumentFileVersionWithTransactionAsync(GetDocumentFileVersionWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimpleWithSession", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDocumentFileSimpleWithSession(string userGuid, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimpleWithSession", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDocumentFileSimpleWithSessionAsync(string userGuid, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimple", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDocumentFileSimple(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimple", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDocumentFileSimpleAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimpleWithSingleSignOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDocumentFileSimpleWithSingleSignOn(string serverName, int serverPort, string tenantName, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileSimpleWithSingleSignOn", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDocumentFileSimpleWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string documentID, string storeID, string exportPath, string exportFileName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileJSON", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFileJSONResponse SaveFileJSON(SaveFileJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileJSON", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFileJSONResponse> SaveFileJSONAsync(SaveFileJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFileResponse SaveFile(SaveFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFile", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFileResponse> SaveFileAsync(SaveFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransactionJSON", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFileWithTransactionJSONResponse SaveFileWithTransactionJSON(SaveFileWithTransactionJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransactionJSON", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFileWithTransactionJSONResponse> SaveFileWithTransactionJSONAsync(SaveFileWithTransactionJSONRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransactionIgnoreIsRequired", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFileWithTransactionIgnoreIsRequiredResponse SaveFileWithTransactionIgnoreIsRequired(SaveFileWithTransactionIgnoreIsRequiredRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransactionIgnoreIsRequired", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFileWithTransactionIgnoreIsRequiredResponse> SaveFileWithTransactionIgnoreIsRequiredAsync(SaveFileWithTransactionIgnoreIsRequiredRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SaveFileWithTransactionResponse SaveFileWithTransaction(SaveFileWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveFileWithTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<SaveFileWithTransactionResponse> SaveFileWithTransactionAsync(SaveFileWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveLastImportTemplateForUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveLastImportTemplateForUser(string userGuid, string importTemplate, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveLastImportTemplateForUser", ReplyAction="*")]
        System.Threading.Tasks.Task SaveLastImportTemplateForUserAsync(string userGuid, string importTemplate, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypeTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyTypeTemplatesResponse GetPropertyTypeTemplates(GetPropertyTypeTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypeTemplates", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyTypeTemplatesResponse> GetPropertyTypeTemplatesAsync(GetPropertyTypeTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureProfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSignatureProfilesResponse GetSignatureProfiles(GetSignatureProfilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSignatureProfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSignatureProfilesResponse> GetSignatureProfilesAsync(GetSignatureProfilesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllImportTemplates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllImportTemplatesResponse GetAllImportTemplates(GetAllImportTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllImportTemplates", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllImportTemplatesResponse> GetAllImportTemplatesAsync(GetAllImportTemplatesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetImportSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SImportSettings GetImportSettings(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetImportSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<SImportSettings> GetImportSettingsAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveProcessSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveProcessSettings(string userGuid, SProcessSettings settings, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveProcessSettings", ReplyAction="*")]
        System.Threading.Tasks.Task SaveProcessSettingsAsync(string userGuid, SProcessSettings settings, string schemaCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SProcessSettings GetProcessSettings(string userGuid, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<SProcessSettings> GetProcessSettingsAsync(string userGuid, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPossibleValuesLimited", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPossibleValuesLimitedResponse GetPossibleValuesLimited(GetPossibleValuesLimitedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPossibleValuesLimited", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPossibleValuesLimitedResponse> GetPossibleValuesLimitedAsync(GetPossibleValuesLimitedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetValueProposals", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetValueProposals(string userGuid, string propertyID, string propertyName, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetValueProposals", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetValueProposalsAsync(string userGuid, string propertyID, string propertyName, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateProcess", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateProcessResponse UpdateProcess(UpdateProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateProcess", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateProcessResponse> UpdateProcessAsync(UpdateProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateProcessExt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateProcessExtResponse UpdateProcessExt(UpdateProcessExtRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateProcessExt", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateProcessExtResponse> UpdateProcessExtAsync(UpdateProcessExtRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateDocumentProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateDocumentPropertiesResponse UpdateDocumentProperties(UpdateDocumentPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdateDocumentProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateDocumentPropertiesResponse> UpdateDocumentPropertiesAsync(UpdateDocumentPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRelations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RelationObject[] GetAllRelations(string currentCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRelations", ReplyAction="*")]
        System.Threading.Tasks.Task<RelationObject[]> GetAllRelationsAsync(string currentCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllOperations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        OperationObjectExt[] GetAllOperations(string currentCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllOperations", ReplyAction="*")]
        System.Threading.Tasks.Task<OperationObjectExt[]> GetAllOperationsAsync(string currentCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetConnectionPoolConfiguration", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetConnectionPoolConfiguration();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetConnectionPoolConfiguration", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetConnectionPoolConfigurationAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckInResponse CheckIn(CheckInRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckIn", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckInResponse> CheckInAsync(CheckInRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithLifeCycle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckInWithLifeCycleResponse CheckInWithLifeCycle(CheckInWithLifeCycleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithLifeCycle", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckInWithLifeCycleResponse> CheckInWithLifeCycleAsync(CheckInWithLifeCycleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckInWithPropertiesResponse CheckInWithProperties(CheckInWithPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckInWithPropertiesResponse> CheckInWithPropertiesAsync(CheckInWithPropertiesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckInWithTransactionResponse CheckInWithTransaction(CheckInWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckInWithTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckInWithTransactionResponse> CheckInWithTransactionAsync(CheckInWithTransactionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UndoCheckout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UndoCheckout(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UndoCheckout", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UndoCheckoutAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckOut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckOutResponse CheckOut(CheckOutRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckOut", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckOutResponse> CheckOutAsync(CheckOutRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckOutOnly", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CheckOutOnly(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CheckOutOnly", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CheckOutOnlyAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Delete(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Delete", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetWebServiceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetWebServiceVersion();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetWebServiceVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetWebServiceVersionAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentPageCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentPageCountResponse GetDocumentPageCount(GetDocumentPageCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentPageCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentPageCountResponse> GetDocumentPageCountAsync(GetDocumentPageCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionConverted", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileVersionConvertedResponse GetDocumentFileVersionConverted(GetDocumentFileVersionConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionConverted", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileVersionConvertedResponse> GetDocumentFileVersionConvertedAsync(GetDocumentFileVersionConvertedRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileVersionResponse GetDocumentFileVersion(GetDocumentFileVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileVersionResponse> GetDocumentFileVersionAsync(GetDocumentFileVersionRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionPageCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDocumentFileVersionPageCountResponse GetDocumentFileVersionPageCount(GetDocumentFileVersionPageCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentFileVersionPageCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDocumentFileVersionPageCountResponse> GetDocumentFileVersionPageCountAsync(GetDocumentFileVersionPageCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetWebDataProviderSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SWebDataProviderSettings GetWebDataProviderSettings(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetWebDataProviderSettings", ReplyAction="*")]
        System.Threading.Tasks.Task<SWebDataProviderSettings> GetWebDataProviderSettingsAsync(string userGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetVersionList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVersionListResponse GetVersionList(GetVersionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetVersionList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVersionListResponse> GetVersionListAsync(GetVersionListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserLogList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetUserLogListResponse GetUserLogList(GetUserLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserLogList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUserLogListResponse> GetUserLogListAsync(GetUserLogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveUserLogEntries", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RemoveUserLogEntriesResponse RemoveUserLogEntries(RemoveUserLogEntriesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/RemoveUserLogEntries", ReplyAction="*")]
        System.Threading.Tasks.Task<RemoveUserLogEntriesResponse> RemoveUserLogEntriesAsync(RemoveUserLogEntriesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddDocumentLinks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int AddDocumentLinks(string userGuid, string sourceDocumentID, string[] targetDocumentIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddDocumentLinks", ReplyAction="*")]
        System.Threading.Tasks.Task<int> AddDocumentLinksAsync(string userGuid, string sourceDocumentID, string[] targetDocumentIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableImportData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UserDefinedTableImportData(string userGuid, string tableName, string csvString, string delimiter, bool overwrite);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableImportData", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UserDefinedTableImportDataAsync(string userGuid, string tableName, string csvString, string delimiter, bool overwrite);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableExportData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UserDefinedTableExportData(string userGuid, string tableName, string delimiter);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableExportData", ReplyAction="*")]
        System.Threading.Tasks.Task<string> UserDefinedTableExportDataAsync(string userGuid, string tableName, string delimiter);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableGetRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UserDefinedTableGetRecords(string userGuid, string tableName, string delimiter, string whereClause, string orderByClause);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableGetRecords", ReplyAction="*")]
        System.Threading.Tasks.Task<string> UserDefinedTableGetRecordsAsync(string userGuid, string tableName, string delimiter, string whereClause, string orderByClause);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableGetRowCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UserDefinedTableGetRowCount(string userGuid, string tableName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableGetRowCount", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UserDefinedTableGetRowCountAsync(string userGuid, string tableName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableInsertRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UserDefinedTableInsertRecord(string userGuid, string tableName, string[] values);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableInsertRecord", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UserDefinedTableInsertRecordAsync(string userGuid, string tableName, string[] values);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableDeleteRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UserDefinedTableDeleteRecords(string userGuid, string tableName, string whereClause);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UserDefinedTableDeleteRecords", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UserDefinedTableDeleteRecordsAsync(string userGuid, string tableName, string whereClause);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteDocumentLinks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int DeleteDocumentLinks(string userGuid, string sourceDocumentID, string[] targetDocumentIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteDocumentLinks", ReplyAction="*")]
        System.Threading.Tasks.Task<int> DeleteDocumentLinksAsync(string userGuid, string sourceDocumentID, string[] targetDocumentIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllDocumentLinks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllDocumentLinksResponse GetAllDocumentLinks(GetAllDocumentLinksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllDocumentLinks", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllDocumentLinksResponse> GetAllDocumentLinksAsync(GetAllDocumentLinksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllDocumentChildLinks", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllDocumentChildLinksResponse GetAllDocumentChildLinks(GetAllDocumentChildLinksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllDocumentChildLinks", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllDocumentChildLinksResponse> GetAllDocumentChildLinksAsync(GetAllDocumentChildLinksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientDockingLayout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRiaClientDockingLayout(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientDockingLayout", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetRiaClientDockingLayoutAsync(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRiaClientDockingLayout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteRiaClientDockingLayout(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRiaClientDockingLayout", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteRiaClientDockingLayoutAsync(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRiaClientDockingLayoutExt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteRiaClientDockingLayoutExt(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRiaClientDockingLayoutExt", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteRiaClientDockingLayoutExtAsync(string userGuid, string rubricName, string logonName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRiaClientUrlIntegrationDockingLayoutTemplateNames", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetAllRiaClientUrlIntegrationDockingLayoutTemplateNames(string userGuid, string rubricName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRiaClientUrlIntegrationDockingLayoutTemplateNames", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetAllRiaClientUrlIntegrationDockingLayoutTemplateNamesAsync(string userGuid, string rubricName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientDockingLayout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetRiaClientDockingLayout(string userGuid, string rubricName, string logonName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientDockingLayout", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetRiaClientDockingLayoutAsync(string userGuid, string rubricName, string logonName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientUserDockingLayoutTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetRiaClientUserDockingLayoutTemplate(string userGuid, string rubricName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientUserDockingLayoutTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetRiaClientUserDockingLayoutTemplateAsync(string userGuid, string rubricName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientUrlIntegrationDockingLayoutTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetRiaClientUrlIntegrationDockingLayoutTemplate(string userGuid, string rubricName, string templateName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetRiaClientUrlIntegrationDockingLayoutTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetRiaClientUrlIntegrationDockingLayoutTemplateAsync(string userGuid, string rubricName, string templateName, string dockingLayout, bool throwExceptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientUrlIntegrationDockingLayoutTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRiaClientUrlIntegrationDockingLayoutTemplate(string userGuid, string rubricName, string templateName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientUrlIntegrationDockingLayoutTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetRiaClientUrlIntegrationDockingLayoutTemplateAsync(string userGuid, string rubricName, string templateName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientUserDockingLayoutTemplate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetRiaClientUserDockingLayoutTemplate(string userGuid, string rubricName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetRiaClientUserDockingLayoutTemplate", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetRiaClientUserDockingLayoutTemplateAsync(string userGuid, string rubricName);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/StartUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string StartUpload(string userGuid, string fileName, long totalFileSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/StartUpload", ReplyAction="*")]
        System.Threading.Tasks.Task<string> StartUploadAsync(string userGuid, string fileName, long totalFileSize);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UploadChunk", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadChunkResponse UploadChunk(UploadChunkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UploadChunk", ReplyAction="*")]
        System.Threading.Tasks.Task<UploadChunkResponse> UploadChunkAsync(UploadChunkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        STransaction GetTransaction(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<STransaction> GetTransactionAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTransactionState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TransactionState GetTransactionState(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetTransactionState", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionState> GetTransactionStateAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EndUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool EndUpload(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EndUpload", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> EndUploadAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteTransaction(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteTransactionAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CancelUpload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CancelUpload(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CancelUpload", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CancelUploadAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetMaxRequestLength", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long GetMaxRequestLength();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetMaxRequestLength", ReplyAction="*")]
        System.Threading.Tasks.Task<long> GetMaxRequestLengthAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCurrentUploadOffset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long GetCurrentUploadOffset(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCurrentUploadOffset", ReplyAction="*")]
        System.Threading.Tasks.Task<long> GetCurrentUploadOffsetAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DownloadChunk", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DownloadChunkResponse DownloadChunk(DownloadChunkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DownloadChunk", ReplyAction="*")]
        System.Threading.Tasks.Task<DownloadChunkResponse> DownloadChunkAsync(DownloadChunkRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EndDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool EndDownload(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EndDownload", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> EndDownloadAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CancelDownload", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CancelDownload(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CancelDownload", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CancelDownloadAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCurrentDownloadOffset", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        long GetCurrentDownloadOffset(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetCurrentDownloadOffset", ReplyAction="*")]
        System.Threading.Tasks.Task<long> GetCurrentDownloadOffsetAsync(string userGuid, string transactionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Logon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Logon(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Logon", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonForApplication(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture, SProduct product);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplication", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonForApplicationAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture, SProduct product);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateLogonToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreateLogonToken(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, int tokenLifeTime, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateLogonToken", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CreateLogonTokenAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, int tokenLifeTime, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateADFSToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateADFSTokenResponse CreateADFSToken(CreateADFSTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateADFSToken", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateADFSTokenResponse> CreateADFSTokenAsync(CreateADFSTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateApplicationToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateApplicationTokenResponse CreateApplicationToken(CreateApplicationTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateApplicationToken", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateApplicationTokenResponse> CreateApplicationTokenAsync(CreateApplicationTokenRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateApplicationToken2FA", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateApplicationToken2FAResponse CreateApplicationToken2FA(CreateApplicationToken2FARequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateApplicationToken2FA", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateApplicationToken2FAResponse> CreateApplicationToken2FAAsync(CreateApplicationToken2FARequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplicationWithToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonForApplicationWithToken(string tokenString, SProduct product, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplicationWithToken", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonForApplicationWithTokenAsync(string tokenString, SProduct product, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonWithToken(string tokenString, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithToken", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonWithTokenAsync(string tokenString, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithApplicationToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonWithApplicationToken(string tokenString, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithApplicationToken", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonWithApplicationTokenAsync(string tokenString, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithSingleSignOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonWithSingleSignOn(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonWithSingleSignOn", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplicationWithSingleSignOn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonForApplicationWithSingleSignOn(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture, SProduct product);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonForApplicationWithSingleSignOn", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonForApplicationWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture, SProduct product);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationBegin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        STwoFactorAuthentication LogonTwoFactorAuthenticationBegin(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationBegin", ReplyAction="*")]
        System.Threading.Tasks.Task<STwoFactorAuthentication> LogonTwoFactorAuthenticationBeginAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationSendEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void LogonTwoFactorAuthenticationSendEmail(string connectionGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationSendEmail", ReplyAction="*")]
        System.Threading.Tasks.Task LogonTwoFactorAuthenticationSendEmailAsync(string connectionGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationSendSMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonTwoFactorAuthenticationSendSMS(string connectionGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationSendSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonTwoFactorAuthenticationSendSMSAsync(string connectionGuid, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationEnd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogonTwoFactorAuthenticationEnd(string connectionGuid, string verificationCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/LogonTwoFactorAuthenticationEnd", ReplyAction="*")]
        System.Threading.Tasks.Task<string> LogonTwoFactorAuthenticationEndAsync(string connectionGuid, string verificationCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Logoff", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void Logoff(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/Logoff", ReplyAction="*")]
        System.Threading.Tasks.Task LogoffAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SDocument GetProperties(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<SDocument> GetPropertiesAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetVersionProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SDocument GetVersionProperties(string userGuid, string documentID, string storeID, string versionID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetVersionProperties", ReplyAction="*")]
        System.Threading.Tasks.Task<SDocument> GetVersionPropertiesAsync(string userGuid, string documentID, string storeID, string versionID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentActionsAllowed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SActionsAllowed GetDocumentActionsAllowed(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentActionsAllowed", ReplyAction="*")]
        System.Threading.Tasks.Task<SActionsAllowed> GetDocumentActionsAllowedAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessActionsAllowed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetProcessActionsAllowed(string userGuid, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetProcessActionsAllowed", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetProcessActionsAllowedAsync(string userGuid, string processID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFolderActionsAllowed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetFolderActionsAllowed(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFolderActionsAllowed", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetFolderActionsAllowedAsync(string userGuid, string folderPath, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentAnnotations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDocumentAnnotations(string userGuid, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetDocumentAnnotations", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetDocumentAnnotationsAsync(string userGuid, string documentID, string storeID, string versionID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/MoveDocumentToInfoStore", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool MoveDocumentToInfoStore(string userGuid, string documentID, string storeID, string targetStoreID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/MoveDocumentToInfoStore", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> MoveDocumentToInfoStoreAsync(string userGuid, string documentID, string storeID, string targetStoreID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFilingCabinetPaths", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetFilingCabinetPaths(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetFilingCabinetPaths", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetFilingCabinetPathsAsync(string userGuid, string documentID, string storeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetBlogList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetBlogListResponse GetBlogList(GetBlogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetBlogList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetBlogListResponse> GetBlogListAsync(GetBlogListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddBlog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void AddBlog(string userGuid, string documentID, string storeID, string formatCulture, string schemaCulture, string blogText);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/AddBlog", ReplyAction="*")]
        System.Threading.Tasks.Task AddBlogAsync(string userGuid, string documentID, string storeID, string formatCulture, string schemaCulture, string blogText);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveDocumentAnnotations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SaveDocumentAnnotations(string userGuid, string documentID, string storeID, string annotationsAsXml, bool checkInDocumentOnSuccess);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SaveDocumentAnnotations", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SaveDocumentAnnotationsAsync(string userGuid, string documentID, string storeID, string annotationsAsXml, bool checkInDocumentOnSuccess);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GarbageCollector", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void GarbageCollector();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GarbageCollector", ReplyAction="*")]
        System.Threading.Tasks.Task GarbageCollectorAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenConnections", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CurrentOpenConnections();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenConnections", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CurrentOpenConnectionsAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenIdleConnectionCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CurrentOpenIdleConnectionCount();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenIdleConnectionCount", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CurrentOpenIdleConnectionCountAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentStoredUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CurrentStoredUsers();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentStoredUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CurrentStoredUsersAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenActiveConnections", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CurrentOpenActiveConnections();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentOpenActiveConnections", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CurrentOpenActiveConnectionsAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentPoolSize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CurrentPoolSize();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CurrentPoolSize", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CurrentPoolSizeAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserCredentialLifetime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetUserCredentialLifetime();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserCredentialLifetime", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetUserCredentialLifetimeAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserInfoExt GetUserInfo(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserInfoExt> GetUserInfoAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserInfoExt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserInfoExt GetUserInfoExt(string userGuid, string formatLanguage, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserInfoExt", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserInfoExt> GetUserInfoExtAsync(string userGuid, string formatLanguage, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserActionsAllowed", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserActionsAllowed GetUserActionsAllowed(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetUserActionsAllowed", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserActionsAllowed> GetUserActionsAllowedAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRoles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllRolesResponse GetAllRoles(GetAllRolesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllRoles", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllRolesResponse> GetAllRolesAsync(GetAllRolesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateRoleResponse CreateRole(CreateRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateRole", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateRoleResponse> CreateRoleAsync(CreateRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EditRoleResponse EditRole(EditRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditRole", ReplyAction="*")]
        System.Threading.Tasks.Task<EditRoleResponse> EditRoleAsync(EditRoleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CopyRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CopyRole(string userGuid, string roleToCopyID, string newRoleName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CopyRole", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CopyRoleAsync(string userGuid, string roleToCopyID, string newRoleName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRole", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void DeleteRole(string userGuid, string roleToDelete);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteRole", ReplyAction="*")]
        System.Threading.Tasks.Task DeleteRoleAsync(string userGuid, string roleToDelete);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserInfoExt CreateUser(string userGuid, SUserInfoExt newUser, string password, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreateUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserInfoExt> CreateUserAsync(string userGuid, SUserInfoExt newUser, string password, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserInfoExt EditUser(string userGuid, SUserInfoExt user, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/EditUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserInfoExt> EditUserAsync(string userGuid, SUserInfoExt user, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetSearchMaskOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetSearchMaskOptions(string userGuid, SSearchMaskOptions searchMaskOptions, string formatCulture, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/SetSearchMaskOptions", ReplyAction="*")]
        System.Threading.Tasks.Task SetSearchMaskOptionsAsync(string userGuid, SSearchMaskOptions searchMaskOptions, string formatCulture, string schemaLanguage);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SUserInfoExt DeleteUser(string userGuid, string userLogonName, string userID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeleteUser", ReplyAction="*")]
        System.Threading.Tasks.Task<SUserInfoExt> DeleteUserAsync(string userGuid, string userLogonName, string userID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllUsersResponse GetAllUsers(GetAllUsersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllUsersResponse> GetAllUsersAsync(GetAllUsersRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUsersWithRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllUsersWithRightsResponse GetAllUsersWithRights(GetAllUsersWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUsersWithRights", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllUsersWithRightsResponse> GetAllUsersWithRightsAsync(GetAllUsersWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUserGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllUserGroupsResponse GetAllUserGroups(GetAllUserGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUserGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllUserGroupsResponse> GetAllUserGroupsAsync(GetAllUserGroupsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUserGroupsWithRights", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllUserGroupsWithRightsResponse GetAllUserGroupsWithRights(GetAllUserGroupsWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllUserGroupsWithRights", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllUserGroupsWithRightsResponse> GetAllUserGroupsWithRightsAsync(GetAllUserGroupsWithRightsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsLoggedIn", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsLoggedIn(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsLoggedIn", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsLoggedInAsync(string userGuid);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsTwoFactorAuthenticationEnabled", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsTwoFactorAuthenticationEnabled();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsTwoFactorAuthenticationEnabled", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsTwoFactorAuthenticationEnabledAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsTwoFactorAuthenticationCaseSensitive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsTwoFactorAuthenticationCaseSensitive();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/IsTwoFactorAuthenticationCaseSensitive", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsTwoFactorAuthenticationCaseSensitiveAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypePluginList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyTypePluginListResponse GetPropertyTypePluginList(GetPropertyTypePluginListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypePluginList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyTypePluginListResponse> GetPropertyTypePluginListAsync(GetPropertyTypePluginListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreatePropertyType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string CreatePropertyType(string userGuid, SPropertyTypeExt propertyType, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/CreatePropertyType", ReplyAction="*")]
        System.Threading.Tasks.Task<string> CreatePropertyTypeAsync(string userGuid, SPropertyTypeExt propertyType, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdatePropertyType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdatePropertyType(string userGuid, SPropertyTypeExt propertyType, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdatePropertyType", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UpdatePropertyTypeAsync(string userGuid, SPropertyTypeExt propertyType, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeletePropertyType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePropertyType(string userGuid, string propertyTypeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeletePropertyType", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeletePropertyTypeAsync(string userGuid, string propertyTypeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyTypesResponse GetPropertyTypes(GetPropertyTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyTypesResponse> GetPropertyTypesAsync(GetPropertyTypesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyTypeResponse GetPropertyType(GetPropertyTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyType", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyTypeResponse> GetPropertyTypeAsync(GetPropertyTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypeForID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SPropertyTypeExt GetPropertyTypeForID(string userGuid, string propertyTypeID, string uiCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyTypeForID", ReplyAction="*")]
        System.Threading.Tasks.Task<SPropertyTypeExt> GetPropertyTypeForIDAsync(string userGuid, string propertyTypeID, string uiCulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdatePropertyCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdatePropertyCategory(string userGuid, string propertyCategoryID, SStringGlobal propertyCategoryName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/UpdatePropertyCategory", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UpdatePropertyCategoryAsync(string userGuid, string propertyCategoryID, SStringGlobal propertyCategoryName, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeletePropertyCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePropertyCategory(string userGuid, string propertyCategoryID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/DeletePropertyCategory", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeletePropertyCategoryAsync(string userGuid, string propertyCategoryID);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SPropertyCategory GetPropertyCategory(string userGuid, string propertyCategoryID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyCategory", ReplyAction="*")]
        System.Threading.Tasks.Task<SPropertyCategory> GetPropertyCategoryAsync(string userGuid, string propertyCategoryID, string currentCulture, string currentUICulture);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyCategoryList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertyCategoryListResponse GetPropertyCategoryList(GetPropertyCategoryListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetPropertyCategoryList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetPropertyCategoryListResponse> GetPropertyCategoryListAsync(GetPropertyCategoryListRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllPropertyTypeLanguages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAllPropertyTypeLanguagesResponse GetAllPropertyTypeLanguages(GetAllPropertyTypeLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetAllPropertyTypeLanguages", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAllPropertyTypeLanguagesResponse> GetAllPropertyTypeLanguagesAsync(GetAllPropertyTypeLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSchemaLanguages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSchemaLanguagesResponse GetSchemaLanguages(GetSchemaLanguagesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/GetSchemaLanguages", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSchemaLanguagesResponse> GetSchemaLanguagesAsync(GetSchemaLanguagesRequest request);
    }
}

#pragma warning restore 1591
