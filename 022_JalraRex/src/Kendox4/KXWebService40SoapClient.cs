using System.ServiceModel;
using System.Threading.Tasks;

namespace JalraRex.Kendox4 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<KXWebService40Soap>, KXWebService40Soap {
        
        public KXWebService40SoapClient() {
        }
        
        public KXWebService40SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void DeleteProcessTemplates(string userGuid, string[] processTemplateIDs) {
            base.Channel.DeleteProcessTemplates(userGuid, processTemplateIDs);
        }
        
        public System.Threading.Tasks.Task DeleteProcessTemplatesAsync(string userGuid, string[] processTemplateIDs) {
            return base.Channel.DeleteProcessTemplatesAsync(userGuid, processTemplateIDs);
        }
        
        public bool TestLicenceFeature(string userGuid, string licenseFeatureName) {
            return base.Channel.TestLicenceFeature(userGuid, licenseFeatureName);
        }
        
        public System.Threading.Tasks.Task<bool> TestLicenceFeatureAsync(string userGuid, string licenseFeatureName) {
            return base.Channel.TestLicenceFeatureAsync(userGuid, licenseFeatureName);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDocumentsZippedResponse KXWebService40Soap.GetDocumentsZipped(GetDocumentsZippedRequest request) {
            return base.Channel.GetDocumentsZipped(request);
        }
        
        public byte[] GetDocumentsZipped(string userGuid, string culture, string uiCulture, string[] documentIDs, bool includeAnnotations, bool includeSignatures, string zipFilePassword, out SDocument docInformation) {
            GetDocumentsZippedRequest inValue = new GetDocumentsZippedRequest();
            inValue.userGuid = userGuid;
            inValue.culture = culture;
            inValue.uiCulture = uiCulture;
            inValue.documentIDs = documentIDs;
            inValue.includeAnnotations = includeAnnotations;
            inValue.includeSignatures = includeSignatures;
            inValue.zipFilePassword = zipFilePassword;
            GetDocumentsZippedResponse retVal = ((KXWebService40Soap)(this)).GetDocumentsZipped(inValue);
            docInformation = retVal.docInformation;
            return retVal.GetDocumentsZippedResult;
        }

        public System.Threading.Tasks.Task<GetDocumentsZippedResponse> GetDocumentsZippedAsync(GetDocumentsZippedRequest request) {
            return base.Channel.GetDocumentsZippedAsync(request);
        }
        
        public bool RemoveLatestVersion(string userGuid, string documentID, string storeID) {
            return base.Channel.RemoveLatestVersion(userGuid, documentID, storeID);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveLatestVersionAsync(string userGuid, string documentID, string storeID) {
            return base.Channel.RemoveLatestVersionAsync(userGuid, documentID, storeID);
        }
        
        public bool Rename(string userGuid, string documentID, string storeID, string newName) {
            return base.Channel.Rename(userGuid, documentID, storeID, newName);
        }
        
        public System.Threading.Tasks.Task<bool> RenameAsync(string userGuid, string documentID, string storeID, string newName) {
            return base.Channel.RenameAsync(userGuid, documentID, storeID, newName);
        }
        
        public bool Print(string userGuid, string documentID, string storeID, string printerName, string pageRangeOrSelection, short numberOfCopies, bool collate, bool scaleToFitInFullPage, bool printAlignmentCenter, bool printLandscape) {
            return base.Channel.Print(userGuid, documentID, storeID, printerName, pageRangeOrSelection, numberOfCopies, collate, scaleToFitInFullPage, printAlignmentCenter, printLandscape);
        }
        
        public System.Threading.Tasks.Task<bool> PrintAsync(string userGuid, string documentID, string storeID, string printerName, string pageRangeOrSelection, short numberOfCopies, bool collate, bool scaleToFitInFullPage, bool printAlignmentCenter, bool printLandscape) {
            return base.Channel.PrintAsync(userGuid, documentID, storeID, printerName, pageRangeOrSelection, numberOfCopies, collate, scaleToFitInFullPage, printAlignmentCenter, printLandscape);
        }
        
        public string[] GetPrinterList(string userGuid) {
            return base.Channel.GetPrinterList(userGuid);
        }
        
        public System.Threading.Tasks.Task<string[]> GetPrinterListAsync(string userGuid) {
            return base.Channel.GetPrinterListAsync(userGuid);
        }
        
        public bool RemoveVersion(string userGuid, string documentID, string storeID, string versionID) {
            return base.Channel.RemoveVersion(userGuid, documentID, storeID, versionID);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveVersionAsync(string userGuid, string documentID, string storeID, string versionID) {
            return base.Channel.RemoveVersionAsync(userGuid, documentID, storeID, versionID);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCommonDefinitionsResponse KXWebService40Soap.GetCommonDefinitions(GetCommonDefinitionsRequest request) {
            return base.Channel.GetCommonDefinitions(request);
        }
        
        public SPair[] GetCommonDefinitions(string userGuid, string[] definitions) {
            GetCommonDefinitionsRequest inValue = new GetCommonDefinitionsRequest();
            inValue.userGuid = userGuid;
            inValue.definitions = definitions;
            GetCommonDefinitionsResponse retVal = ((KXWebService40Soap)(this)).GetCommonDefinitions(inValue);
            return retVal.GetCommonDefinitionsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCommonDefinitionsResponse> KXWebService40Soap.GetCommonDefinitionsAsync(GetCommonDefinitionsRequest request) {
            return base.Channel.GetCommonDefinitionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetCommonDefinitionsResponse> GetCommonDefinitionsAsync(string userGuid, string[] definitions) {
            GetCommonDefinitionsRequest inValue = new GetCommonDefinitionsRequest();
            inValue.userGuid = userGuid;
            inValue.definitions = definitions;
            return ((KXWebService40Soap)(this)).GetCommonDefinitionsAsync(inValue);
        }
        
        public bool CanEditSchemaInfo(string userGuid) {
            return base.Channel.CanEditSchemaInfo(userGuid);
        }
        
        public System.Threading.Tasks.Task<bool> CanEditSchemaInfoAsync(string userGuid) {
            return base.Channel.CanEditSchemaInfoAsync(userGuid);
        }
        
        public bool CanEditUserInfo(string userGuid) {
            return base.Channel.CanEditUserInfo(userGuid);
        }
        
        public System.Threading.Tasks.Task<bool> CanEditUserInfoAsync(string userGuid) {
            return base.Channel.CanEditUserInfoAsync(userGuid);
        }
        
        public bool PreLoad(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture) {
            return base.Channel.PreLoad(serverName, serverPort, tenantName, userName, userPassword, domain, currentCulture, currentUICulture);
        }
        
        public System.Threading.Tasks.Task<bool> PreLoadAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture) {
            return base.Channel.PreLoadAsync(serverName, serverPort, tenantName, userName, userPassword, domain, currentCulture, currentUICulture);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateUrlIntegrationLinksForDocumentsResponse KXWebService40Soap.CreateUrlIntegrationLinksForDocuments(CreateUrlIntegrationLinksForDocumentsRequest request) {
            return base.Channel.CreateUrlIntegrationLinksForDocuments(request);
        }
        
        public string[] CreateUrlIntegrationLinksForDocuments(string userGuid, SDocument[] documentList, string currentCulture, string currentUICulture) {
            CreateUrlIntegrationLinksForDocumentsRequest inValue = new CreateUrlIntegrationLinksForDocumentsRequest();
            inValue.userGuid = userGuid;
            inValue.documentList = documentList;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            CreateUrlIntegrationLinksForDocumentsResponse retVal = ((KXWebService40Soap)(this)).CreateUrlIntegrationLinksForDocuments(inValue);
            return retVal.CreateUrlIntegrationLinksForDocumentsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateUrlIntegrationLinksForDocumentsResponse> KXWebService40Soap.CreateUrlIntegrationLinksForDocumentsAsync(CreateUrlIntegrationLinksForDocumentsRequest request) {
            return base.Channel.CreateUrlIntegrationLinksForDocumentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateUrlIntegrationLinksForDocumentsResponse> CreateUrlIntegrationLinksForDocumentsAsync(string userGuid, SDocument[] documentList, string currentCulture, string currentUICulture) {
            CreateUrlIntegrationLinksForDocumentsRequest inValue = new CreateUrlIntegrationLinksForDocumentsRequest();
            inValue.userGuid = userGuid;
            inValue.documentList = documentList;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).CreateUrlIntegrationLinksForDocumentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemporaryReleasedDossiersForExtensionResponse KXWebService40Soap.GetTemporaryReleasedDossiersForExtension(GetTemporaryReleasedDossiersForExtensionRequest request) {
            return base.Channel.GetTemporaryReleasedDossiersForExtension(request);
        }
        
        public SReleasedDossier[] GetTemporaryReleasedDossiersForExtension(string userGuid, string dossierExtension, string[] propertyTypes, string currentCulture, string currentUICulture) {
            GetTemporaryReleasedDossiersForExtensionRequest inValue = new GetTemporaryReleasedDossiersForExtensionRequest();
            inValue.userGuid = userGuid;
            inValue.dossierExtension = dossierExtension;
            inValue.propertyTypes = propertyTypes;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetTemporaryReleasedDossiersForExtensionResponse retVal = ((KXWebService40Soap)(this)).GetTemporaryReleasedDossiersForExtension(inValue);
            return retVal.GetTemporaryReleasedDossiersForExtensionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemporaryReleasedDossiersForExtensionResponse> KXWebService40Soap.GetTemporaryReleasedDossiersForExtensionAsync(GetTemporaryReleasedDossiersForExtensionRequest request) {
            return base.Channel.GetTemporaryReleasedDossiersForExtensionAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemporaryReleasedDossiersForExtensionResponse> GetTemporaryReleasedDossiersForExtensionAsync(string userGuid, string dossierExtension, string[] propertyTypes, string currentCulture, string currentUICulture) {
            GetTemporaryReleasedDossiersForExtensionRequest inValue = new GetTemporaryReleasedDossiersForExtensionRequest();
            inValue.userGuid = userGuid;
            inValue.dossierExtension = dossierExtension;
            inValue.propertyTypes = propertyTypes;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetTemporaryReleasedDossiersForExtensionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemporaryReleasedDossierFilesResponse KXWebService40Soap.GetTemporaryReleasedDossierFiles(GetTemporaryReleasedDossierFilesRequest request) {
            return base.Channel.GetTemporaryReleasedDossierFiles(request);
        }
        
        public SReleasedDossierFile[] GetTemporaryReleasedDossierFiles(string userGuid, string dossierID, string[] propertyTypes, string currentCulture, string currentUICulture) {
            GetTemporaryReleasedDossierFilesRequest inValue = new GetTemporaryReleasedDossierFilesRequest();
            inValue.userGuid = userGuid;
            inValue.dossierID = dossierID;
            inValue.propertyTypes = propertyTypes;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetTemporaryReleasedDossierFilesResponse retVal = ((KXWebService40Soap)(this)).GetTemporaryReleasedDossierFiles(inValue);
            return retVal.GetTemporaryReleasedDossierFilesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTemporaryReleasedDossierFilesResponse> KXWebService40Soap.GetTemporaryReleasedDossierFilesAsync(GetTemporaryReleasedDossierFilesRequest request) {
            return base.Channel.GetTemporaryReleasedDossierFilesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetTemporaryReleasedDossierFilesResponse> GetTemporaryReleasedDossierFilesAsync(string userGuid, string dossierID, string[] propertyTypes, string currentCulture, string currentUICulture) {
            GetTemporaryReleasedDossierFilesRequest inValue = new GetTemporaryReleasedDossierFilesRequest();
            inValue.userGuid = userGuid;
            inValue.dossierID = dossierID;
            inValue.propertyTypes = propertyTypes;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetTemporaryReleasedDossierFilesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessLogListResponse KXWebService40Soap.GetAccessLogList(GetAccessLogListRequest request) {
            return base.Channel.GetAccessLogList(request);
        }
        
        public SDocumentAccessLog[] GetAccessLogList(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetAccessLogListRequest inValue = new GetAccessLogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetAccessLogListResponse retVal = ((KXWebService40Soap)(this)).GetAccessLogList(inValue);
            return retVal.GetAccessLogListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessLogListResponse> KXWebService40Soap.GetAccessLogListAsync(GetAccessLogListRequest request) {
            return base.Channel.GetAccessLogListAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAccessLogListResponse> GetAccessLogListAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetAccessLogListRequest inValue = new GetAccessLogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetAccessLogListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHistoryLogListResponse KXWebService40Soap.GetHistoryLogList(GetHistoryLogListRequest request) {
            return base.Channel.GetHistoryLogList(request);
        }
        
        public SDocumentHistoryLog[] GetHistoryLogList(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, int pageSize, out bool hasMore) {
            GetHistoryLogListRequest inValue = new GetHistoryLogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.pageSize = pageSize;
            GetHistoryLogListResponse retVal = ((KXWebService40Soap)(this)).GetHistoryLogList(inValue);
            hasMore = retVal.hasMore;
            return retVal.GetHistoryLogListResult;
        }

        public System.Threading.Tasks.Task<GetHistoryLogListResponse> GetHistoryLogListAsync(GetHistoryLogListRequest request) {
            return base.Channel.GetHistoryLogListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFullTextDiffResponse KXWebService40Soap.GetFullTextDiff(GetFullTextDiffRequest request) {
            return base.Channel.GetFullTextDiff(request);
        }
        
        public string GetFullTextDiff(string userGuid, string documentID, string storeID, string firstVersionID, string secondVersionID, out string firstVersion, out string secondVersion) {
            GetFullTextDiffRequest inValue = new GetFullTextDiffRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.firstVersionID = firstVersionID;
            inValue.secondVersionID = secondVersionID;
            GetFullTextDiffResponse retVal = ((KXWebService40Soap)(this)).GetFullTextDiff(inValue);
            firstVersion = retVal.firstVersion;
            secondVersion = retVal.secondVersion;
            return retVal.GetFullTextDiffResult;
        }
        
        public System.Threading.Tasks.Task<GetFullTextDiffResponse> GetFullTextDiffAsync(GetFullTextDiffRequest request) {
            return base.Channel.GetFullTextDiffAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSubscriptionListResponse KXWebService40Soap.GetSubscriptionList(GetSubscriptionListRequest request) {
            return base.Channel.GetSubscriptionList(request);
        }
        
        public SSubscription[] GetSubscriptionList(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetSubscriptionListRequest inValue = new GetSubscriptionListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetSubscriptionListResponse retVal = ((KXWebService40Soap)(this)).GetSubscriptionList(inValue);
            return retVal.GetSubscriptionListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSubscriptionListResponse> KXWebService40Soap.GetSubscriptionListAsync(GetSubscriptionListRequest request) {
            return base.Channel.GetSubscriptionListAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetSubscriptionListResponse> GetSubscriptionListAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetSubscriptionListRequest inValue = new GetSubscriptionListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetSubscriptionListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetChangeLogListResponse KXWebService40Soap.GetChangeLogList(GetChangeLogListRequest request) {
            return base.Channel.GetChangeLogList(request);
        }
        
        public SDocumentHistoryLog[] GetChangeLogList(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, int pageSize, out bool hasMore) {
            GetChangeLogListRequest inValue = new GetChangeLogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.pageSize = pageSize;
            GetChangeLogListResponse retVal = ((KXWebService40Soap)(this)).GetChangeLogList(inValue);
            hasMore = retVal.hasMore;
            return retVal.GetChangeLogListResult;
        }

        public System.Threading.Tasks.Task<GetChangeLogListResponse> GetChangeLogListAsync(GetChangeLogListRequest request) {
            return base.Channel.GetChangeLogListAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckSignaturesResponse KXWebService40Soap.CheckSignatures(CheckSignaturesRequest request) {
            return base.Channel.CheckSignatures(request);
        }
        
        public SSignatureCheck[] CheckSignatures(string userGuid, string documentID, string storeID, string versionID) {
            CheckSignaturesRequest inValue = new CheckSignaturesRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.versionID = versionID;
            CheckSignaturesResponse retVal = ((KXWebService40Soap)(this)).CheckSignatures(inValue);
            return retVal.CheckSignaturesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CheckSignaturesResponse> KXWebService40Soap.CheckSignaturesAsync(CheckSignaturesRequest request) {
            return base.Channel.CheckSignaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<CheckSignaturesResponse> CheckSignaturesAsync(string userGuid, string documentID, string storeID, string versionID) {
            CheckSignaturesRequest inValue = new CheckSignaturesRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.versionID = versionID;
            return ((KXWebService40Soap)(this)).CheckSignaturesAsync(inValue);
        }
        
        public SFolderInfo RenameFolder(string userGuid, string folderName, string folderPath, string schemaLanguage) {
            return base.Channel.RenameFolder(userGuid, folderName, folderPath, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task<SFolderInfo> RenameFolderAsync(string userGuid, string folderName, string folderPath, string schemaLanguage) {
            return base.Channel.RenameFolderAsync(userGuid, folderName, folderPath, schemaLanguage);
        }
        
        public void RenameDocumentInFolder(string userGuid, string documentID, string newName, string parentFolderPath, string schemaLanguage) {
            base.Channel.RenameDocumentInFolder(userGuid, documentID, newName, parentFolderPath, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task RenameDocumentInFolderAsync(string userGuid, string documentID, string newName, string parentFolderPath, string schemaLanguage) {
            return base.Channel.RenameDocumentInFolderAsync(userGuid, documentID, newName, parentFolderPath, schemaLanguage);
        }
        
        public void SetSearchFolderColumns(string userGuid, string folderPath, SSearchFolderColumnsConfig searchFolderColumnsConfig, string schemaLanguage) {
            base.Channel.SetSearchFolderColumns(userGuid, folderPath, searchFolderColumnsConfig, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task SetSearchFolderColumnsAsync(string userGuid, string folderPath, SSearchFolderColumnsConfig searchFolderColumnsConfig, string schemaLanguage) {
            return base.Channel.SetSearchFolderColumnsAsync(userGuid, folderPath, searchFolderColumnsConfig, schemaLanguage);
        }
        
        public void EditSearchFolder(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage) {
            base.Channel.EditSearchFolder(userGuid, searchFolder, schemaLanguage, uiLanguage);
        }
        
        public System.Threading.Tasks.Task EditSearchFolderAsync(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage) {
            return base.Channel.EditSearchFolderAsync(userGuid, searchFolder, schemaLanguage, uiLanguage);
        }
        
        public SFolderInfo EditFolder(string userGuid, SFolderData folder, string schemaLanguage, string uiLanguage) {
            return base.Channel.EditFolder(userGuid, folder, schemaLanguage, uiLanguage);
        }
        
        public System.Threading.Tasks.Task<SFolderInfo> EditFolderAsync(string userGuid, SFolderData folder, string schemaLanguage, string uiLanguage) {
            return base.Channel.EditFolderAsync(userGuid, folder, schemaLanguage, uiLanguage);
        }
        
        public void CreateSearchFolder(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage) {
            base.Channel.CreateSearchFolder(userGuid, searchFolder, schemaLanguage, uiLanguage);
        }
        
        public System.Threading.Tasks.Task CreateSearchFolderAsync(string userGuid, SSearchFolderData searchFolder, string schemaLanguage, string uiLanguage) {
            return base.Channel.CreateSearchFolderAsync(userGuid, searchFolder, schemaLanguage, uiLanguage);
        }
        
        public SFolderInfo CreateSearchFolderSimple(string userGuid, string folderPath, string folderName, string schemaLanguage) {
            return base.Channel.CreateSearchFolderSimple(userGuid, folderPath, folderName, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task<SFolderInfo> CreateSearchFolderSimpleAsync(string userGuid, string folderPath, string folderName, string schemaLanguage) {
            return base.Channel.CreateSearchFolderSimpleAsync(userGuid, folderPath, folderName, schemaLanguage);
        }
        
        public SFolderInfo CreateFolder(string userGuid, string folderPath, string folderName, string schemaLanguage) {
            return base.Channel.CreateFolder(userGuid, folderPath, folderName, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task<SFolderInfo> CreateFolderAsync(string userGuid, string folderPath, string folderName, string schemaLanguage) {
            return base.Channel.CreateFolderAsync(userGuid, folderPath, folderName, schemaLanguage);
        }
        
        public void DeleteSearchFolder(string userGuid, string folderPath, string schemaLanguage) {
            base.Channel.DeleteSearchFolder(userGuid, folderPath, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task DeleteSearchFolderAsync(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.DeleteSearchFolderAsync(userGuid, folderPath, schemaLanguage);
        }
        
        public void DeleteFolder(string userGuid, string folderPath, string schemaLanguage) {
            base.Channel.DeleteFolder(userGuid, folderPath, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task DeleteFolderAsync(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.DeleteFolderAsync(userGuid, folderPath, schemaLanguage);
        }
        
        public void DeleteFolderReference(string userGuid, string folderPath, string schemaLanguage) {
            base.Channel.DeleteFolderReference(userGuid, folderPath, schemaLanguage);
        }
        
        public System.Threading.Tasks.Task DeleteFolderReferenceAsync(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.DeleteFolderReferenceAsync(userGuid, folderPath, schemaLanguage);
        }
        
        public bool SetFolderProperties(string userGuid, string folderPath, string[] properties, bool includeSubFolders, bool inheritFromParent, string currentCulture, string currentUICulture) {
            return base.Channel.SetFolderProperties(userGuid, folderPath, properties, includeSubFolders, inheritFromParent, currentCulture, currentUICulture);
        }
        
        public System.Threading.Tasks.Task<bool> SetFolderPropertiesAsync(string userGuid, string folderPath, string[] properties, bool includeSubFolders, bool inheritFromParent, string currentCulture, string currentUICulture) {
            return base.Channel.SetFolderPropertiesAsync(userGuid, folderPath, properties, includeSubFolders, inheritFromParent, currentCulture, currentUICulture);
        }
        
        public bool ResetFolderProperties(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            return base.Channel.ResetFolderProperties(userGuid, folderPath, currentCulture, currentUICulture);
        }
        
        public System.Threading.Tasks.Task<bool> ResetFolderPropertiesAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            return base.Channel.ResetFolderPropertiesAsync(userGuid, folderPath, currentCulture, currentUICulture);
        }
        
        public string DecryptURL(string url) {
            return base.Channel.DecryptURL(url);
        }
        
        public System.Threading.Tasks.Task<string> DecryptURLAsync(string url) {
            return base.Channel.DecryptURLAsync(url);
        }
        
        public string EncryptURL(string url, int lifetime) {
            return base.Channel.EncryptURL(url, lifetime);
        }
        
        public System.Threading.Tasks.Task<string> EncryptURLAsync(string url, int lifetime) {
            return base.Channel.EncryptURLAsync(url, lifetime);
        }
        
        public bool ModifyAnnotationStamp(string userGuid, string stamp, StampModifier stampModifier) {
            return base.Channel.ModifyAnnotationStamp(userGuid, stamp, stampModifier);
        }
        
        public System.Threading.Tasks.Task<bool> ModifyAnnotationStampAsync(string userGuid, string stamp, StampModifier stampModifier) {
            return base.Channel.ModifyAnnotationStampAsync(userGuid, stamp, stampModifier);
        }
        
        public string[] GetAllAnnotationStamps(string userGuid, StampValidity stampValidity) {
            return base.Channel.GetAllAnnotationStamps(userGuid, stampValidity);
        }
        
        public System.Threading.Tasks.Task<string[]> GetAllAnnotationStampsAsync(string userGuid, StampValidity stampValidity) {
            return base.Channel.GetAllAnnotationStampsAsync(userGuid, stampValidity);
        }
        
        public void SaveDefaultRectangleAnnotation(string userGuid, bool isTransparent, int colorARGB, string securityLevel) {
            base.Channel.SaveDefaultRectangleAnnotation(userGuid, isTransparent, colorARGB, securityLevel);
        }
        
        public System.Threading.Tasks.Task SaveDefaultRectangleAnnotationAsync(string userGuid, bool isTransparent, int colorARGB, string securityLevel) {
            return base.Channel.SaveDefaultRectangleAnnotationAsync(userGuid, isTransparent, colorARGB, securityLevel);
        }
        
        public string GetDefaultRectangleAnnotation(string userGuid, bool isTransparent) {
            return base.Channel.GetDefaultRectangleAnnotation(userGuid, isTransparent);
        }
        
        public System.Threading.Tasks.Task<string> GetDefaultRectangleAnnotationAsync(string userGuid, bool isTransparent) {
            return base.Channel.GetDefaultRectangleAnnotationAsync(userGuid, isTransparent);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllLifeCyclesResponse KXWebService40Soap.GetAllLifeCycles(GetAllLifeCyclesRequest request) {
            return base.Channel.GetAllLifeCycles(request);
        }
        
        public SLifeCycle[] GetAllLifeCycles(string userGuid, string currentCulture, string currentUICulture) {
            GetAllLifeCyclesRequest inValue = new GetAllLifeCyclesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetAllLifeCyclesResponse retVal = ((KXWebService40Soap)(this)).GetAllLifeCycles(inValue);
            return retVal.GetAllLifeCyclesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllLifeCyclesResponse> KXWebService40Soap.GetAllLifeCyclesAsync(GetAllLifeCyclesRequest request) {
            return base.Channel.GetAllLifeCyclesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAllLifeCyclesResponse> GetAllLifeCyclesAsync(string userGuid, string currentCulture, string currentUICulture) {
            GetAllLifeCyclesRequest inValue = new GetAllLifeCyclesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetAllLifeCyclesAsync(inValue);
        }
    }
}
