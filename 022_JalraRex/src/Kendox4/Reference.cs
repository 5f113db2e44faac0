namespace JalraRex.Kendox4 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAutoSuggest", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAutoSuggestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SSearchCondition[] searchConditions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SInfoStore[] searchStores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string fullTextSearchWords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public bool useWildCard;
        
        public GetAutoSuggestRequest() {
        }
        
        public GetAutoSuggestRequest(string userGuid, string currentCulture, string currentUICulture, SSearchCondition[] searchConditions, JalraRex.Kendox4.SInfoStore[] searchStores, string fullTextSearchWords, JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation, bool useWildCard) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.searchConditions = searchConditions;
            this.searchStores = searchStores;
            this.fullTextSearchWords = fullTextSearchWords;
            this.fullTextSearchWordRelation = fullTextSearchWordRelation;
            this.useWildCard = useWildCard;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchCount", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchCountRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string formatLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string uiLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SSearchCondition[] searchConditions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SInfoStore[] searchStores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string fullTextSearchWords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public bool useWildCard;
        
        public SearchCountRequest() {
        }
        
        public SearchCountRequest(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, JalraRex.Kendox4.SInfoStore[] searchStores, string fullTextSearchWords, JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation, bool useWildCard) {
            this.userGuid = userGuid;
            this.formatLanguage = formatLanguage;
            this.schemaLanguage = schemaLanguage;
            this.uiLanguage = uiLanguage;
            this.searchConditions = searchConditions;
            this.searchStores = searchStores;
            this.fullTextSearchWords = fullTextSearchWords;
            this.fullTextSearchWordRelation = fullTextSearchWordRelation;
            this.useWildCard = useWildCard;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllSearchFolderData", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string folderPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public GetAllSearchFolderDataRequest() {
        }
        
        public GetAllSearchFolderDataRequest(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.folderPath = folderPath;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllFolderInfo", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllFolderInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string folderPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public bool includeSearchFolders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public bool includePrivateFolders;
        
        public GetAllFolderInfoRequest() {
        }
        
        public GetAllFolderInfoRequest(string userGuid, string folderPath, string currentCulture, string currentUICulture, bool includeSearchFolders, bool includePrivateFolders) {
            this.userGuid = userGuid;
            this.folderPath = folderPath;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.includeSearchFolders = includeSearchFolders;
            this.includePrivateFolders = includePrivateFolders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllSearchFolderInfoFromFolder", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderInfoFromFolderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string folderPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool simpleSearchOnly;
        
        public GetAllSearchFolderInfoFromFolderRequest() {
        }
        
        public GetAllSearchFolderInfoFromFolderRequest(string userGuid, string folderPath, string schemaLanguage, bool simpleSearchOnly) {
            this.userGuid = userGuid;
            this.folderPath = folderPath;
            this.schemaLanguage = schemaLanguage;
            this.simpleSearchOnly = simpleSearchOnly;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllFolderInfoFromFolder", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllFolderInfoFromFolderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string folderPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool includeSearchFolder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public bool includeFolder;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public bool includePrivate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public bool simpleSearchOnly;
        
        public GetAllFolderInfoFromFolderRequest() {
        }
        
        public GetAllFolderInfoFromFolderRequest(string userGuid, string folderPath, string schemaLanguage, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly) {
            this.userGuid = userGuid;
            this.folderPath = folderPath;
            this.schemaLanguage = schemaLanguage;
            this.includeSearchFolder = includeSearchFolder;
            this.includeFolder = includeFolder;
            this.includePrivate = includePrivate;
            this.simpleSearchOnly = simpleSearchOnly;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllSearchFolderDataFromFolder", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderDataFromFolderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string folderPath;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public GetAllSearchFolderDataFromFolderRequest() {
        }
        
        public GetAllSearchFolderDataFromFolderRequest(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.folderPath = folderPath;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllInfoStores", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllInfoStoresRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool forImport;
        
        public GetAllInfoStoresRequest() {
        }
        
        public GetAllInfoStoresRequest(string userGuid, string currentCulture, string currentUICulture, bool forImport) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.forImport = forImport;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignatureFile", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSignatureFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        public GetSignatureFileRequest() {
        }
        
        public GetSignatureFileRequest(string userGuid, string documentID, string storeID) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignatureFileResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSignatureFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSignatureFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string sigFilePath;
        
        public GetSignatureFileResponse() {
        }
        
        public GetSignatureFileResponse(byte[] GetSignatureFileResult, string sigFilePath) {
            this.GetSignatureFileResult = GetSignatureFileResult;
            this.sigFilePath = sigFilePath;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignatureReport", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSignatureReportRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        public GetSignatureReportRequest() {
        }
        
        public GetSignatureReportRequest(string userGuid, string documentID, string storeID) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSignatureReportResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSignatureReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSignatureReportResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string sigReportFilePath;
        
        public GetSignatureReportResponse() {
        }
        
        public GetSignatureReportResponse(byte[] GetSignatureReportResult, string sigReportFilePath) {
            this.GetSignatureReportResult = GetSignatureReportResult;
            this.sigReportFilePath = sigReportFilePath;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFile", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetDocumentFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public SAnnotationSpecifier annotations;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public JalraRex.Kendox4.AccessTypesEnum accessType;
        
        public GetDocumentFileRequest() {
        }
        
        public GetDocumentFileRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SAnnotationSpecifier annotations, JalraRex.Kendox4.AccessTypesEnum accessType) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.documentID = documentID;
            this.storeID = storeID;
            this.annotations = annotations;
            this.accessType = accessType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetDocumentFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDocumentFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.SDocument docInformation;
        
        public GetDocumentFileResponse() {
        }
        
        public GetDocumentFileResponse(byte[] GetDocumentFileResult, JalraRex.Kendox4.SDocument docInformation) {
            this.GetDocumentFileResult = GetDocumentFileResult;
            this.docInformation = docInformation;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileEncoded", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetDocumentFileEncodedRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string storeID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string encodingName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public JalraRex.Kendox4.AccessTypesEnum accessType;
        
        public GetDocumentFileEncodedRequest() {
        }
        
        public GetDocumentFileEncodedRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string encodingName, JalraRex.Kendox4.AccessTypesEnum accessType) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.documentID = documentID;
            this.storeID = storeID;
            this.encodingName = encodingName;
            this.accessType = accessType;
        }
    }
}
