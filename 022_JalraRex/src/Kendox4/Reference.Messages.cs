namespace JalraRex.Kendox4 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentsZippedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetDocumentsZippedResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDocumentsZippedResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public SDocument docInformation;
        
        public GetDocumentsZippedResponse() {
        }
        
        public GetDocumentsZippedResponse(byte[] GetDocumentsZippedResult, SDocument docInformation) {
            this.GetDocumentsZippedResult = GetDocumentsZippedResult;
            this.docInformation = docInformation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommonDefinitions", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetCommonDefinitionsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string[] definitions;
        
        public GetCommonDefinitionsRequest() {
        }
        
        public GetCommonDefinitionsRequest(string userGuid, string[] definitions) {
            this.userGuid = userGuid;
            this.definitions = definitions;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateUrlIntegrationLinksForDocuments", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateUrlIntegrationLinksForDocumentsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SDocument[] documentList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public CreateUrlIntegrationLinksForDocumentsRequest() {
        }
        
        public CreateUrlIntegrationLinksForDocumentsRequest(string userGuid, SDocument[] documentList, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentList = documentList;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTemporaryReleasedDossiersForExtension", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetTemporaryReleasedDossiersForExtensionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string dossierExtension;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string[] propertyTypes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetTemporaryReleasedDossiersForExtensionRequest() {
        }
        
        public GetTemporaryReleasedDossiersForExtensionRequest(string userGuid, string dossierExtension, string[] propertyTypes, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.dossierExtension = dossierExtension;
            this.propertyTypes = propertyTypes;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTemporaryReleasedDossierFiles", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetTemporaryReleasedDossierFilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string dossierID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string[] propertyTypes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetTemporaryReleasedDossierFilesRequest() {
        }
        
        public GetTemporaryReleasedDossierFilesRequest(string userGuid, string dossierID, string[] propertyTypes, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.dossierID = dossierID;
            this.propertyTypes = propertyTypes;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccessLogList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAccessLogListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetAccessLogListRequest() {
        }
        
        public GetAccessLogListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetHistoryLogList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetHistoryLogListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public int pageSize;
        
        public GetHistoryLogListRequest() {
        }
        
        public GetHistoryLogListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, int pageSize) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.pageSize = pageSize;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetHistoryLogListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetHistoryLogListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SDocumentHistoryLog[] GetHistoryLogListResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public bool hasMore;
        
        public GetHistoryLogListResponse() {
        }
        
        public GetHistoryLogListResponse(SDocumentHistoryLog[] GetHistoryLogListResult, bool hasMore) {
            this.GetHistoryLogListResult = GetHistoryLogListResult;
            this.hasMore = hasMore;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFullTextDiff", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetFullTextDiffRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string firstVersionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string secondVersionID;
        
        public GetFullTextDiffRequest() {
        }
        
        public GetFullTextDiffRequest(string userGuid, string documentID, string storeID, string firstVersionID, string secondVersionID) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.firstVersionID = firstVersionID;
            this.secondVersionID = secondVersionID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFullTextDiffResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetFullTextDiffResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string GetFullTextDiffResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string firstVersion;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string secondVersion;
        
        public GetFullTextDiffResponse() {
        }
        
        public GetFullTextDiffResponse(string GetFullTextDiffResult, string firstVersion, string secondVersion) {
            this.GetFullTextDiffResult = GetFullTextDiffResult;
            this.firstVersion = firstVersion;
            this.secondVersion = secondVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSubscriptionList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSubscriptionListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetSubscriptionListRequest() {
        }
        
        public GetSubscriptionListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangeLogList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetChangeLogListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public int pageSize;
        
        public GetChangeLogListRequest() {
        }
        
        public GetChangeLogListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, int pageSize) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.pageSize = pageSize;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangeLogListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetChangeLogListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SDocumentHistoryLog[] GetChangeLogListResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public bool hasMore;
        
        public GetChangeLogListResponse() {
        }
        
        public GetChangeLogListResponse(SDocumentHistoryLog[] GetChangeLogListResult, bool hasMore) {
            this.GetChangeLogListResult = GetChangeLogListResult;
            this.hasMore = hasMore;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckSignatures", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CheckSignaturesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string versionID;
        
        public CheckSignaturesRequest() {
        }
        
        public CheckSignaturesRequest(string userGuid, string documentID, string storeID, string versionID) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.versionID = versionID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllLifeCycles", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllLifeCyclesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        public GetAllLifeCyclesRequest() {
        }
        
        public GetAllLifeCyclesRequest(string userGuid, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSuccessorLifeCycleStates", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSuccessorLifeCycleStatesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetSuccessorLifeCycleStatesRequest() {
        }
        
        public GetSuccessorLifeCycleStatesRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
}
