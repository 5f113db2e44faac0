namespace JalraRex.Kendox4 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileEncodedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileEncodedResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDocumentFileEncodedResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.SDocument docInformation;
        
        public GetDocumentFileEncodedResponse() {
        }
        
        public GetDocumentFileEncodedResponse(byte[] GetDocumentFileEncodedResult, JalraRex.Kendox4.SDocument docInformation) {
            this.GetDocumentFileEncodedResult = GetDocumentFileEncodedResult;
            this.docInformation = docInformation;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileConverted", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileConvertedRequest {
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
        public string profileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public bool includeAnnotations;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public int pageNumber;
        
        public GetDocumentFileConvertedRequest() {
        }
        
        public GetDocumentFileConvertedRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string profileName, bool includeAnnotations, int pageNumber) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.documentID = documentID;
            this.storeID = storeID;
            this.profileName = profileName;
            this.includeAnnotations = includeAnnotations;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileConvertedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileConvertedResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDocumentFileConvertedResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.SDocument docInformation;
        
        public GetDocumentFileConvertedResponse() {
        }
        
        public GetDocumentFileConvertedResponse(byte[] GetDocumentFileConvertedResult, JalraRex.Kendox4.SDocument docInformation) {
            this.GetDocumentFileConvertedResult = GetDocumentFileConvertedResult;
            this.docInformation = docInformation;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConvertFile", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class ConvertFileRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] fileAsBytes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string profileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public int pageNumber;
        
        public ConvertFileRequest() {
        }
        
        public ConvertFileRequest(string userGuid, string fileName, byte[] fileAsBytes, string profileName, int pageNumber) {
            this.userGuid = userGuid;
            this.fileName = fileName;
            this.fileAsBytes = fileAsBytes;
            this.profileName = profileName;
            this.pageNumber = pageNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConvertFileResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class ConvertFileResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ConvertFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public int pageCount;
        
        public ConvertFileResponse() {
        }
        
        public ConvertFileResponse(byte[] ConvertFileResult, int pageCount) {
            this.ConvertFileResult = ConvertFileResult;
            this.pageCount = pageCount;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileWithTransaction", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileWithTransactionRequest {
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
        
        public GetDocumentFileWithTransactionRequest() {
        }
        
        public GetDocumentFileWithTransactionRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.documentID = documentID;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileWithTransactionResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileWithTransactionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string GetDocumentFileWithTransactionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public long fileSize;
        
        public GetDocumentFileWithTransactionResponse() {
        }
        
        public GetDocumentFileWithTransactionResponse(string GetDocumentFileWithTransactionResult, long fileSize) {
            this.GetDocumentFileWithTransactionResult = GetDocumentFileWithTransactionResult;
            this.fileSize = fileSize;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionWithTransaction", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileVersionWithTransactionRequest {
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
        public string versionID;
        
        public GetDocumentFileVersionWithTransactionRequest() {
        }
        
        public GetDocumentFileVersionWithTransactionRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.documentID = documentID;
            this.storeID = storeID;
            this.versionID = versionID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionWithTransactionResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentFileVersionWithTransactionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string GetDocumentFileVersionWithTransactionResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public long fileSize;
        
        public GetDocumentFileVersionWithTransactionResponse() {
        }
        
        public GetDocumentFileVersionWithTransactionResponse(string GetDocumentFileVersionWithTransactionResult, long fileSize) {
            this.GetDocumentFileVersionWithTransactionResult = GetDocumentFileVersionWithTransactionResult;
            this.fileSize = fileSize;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFileJSON", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileJSONRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string fileAsBase64String;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string importTemplateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public JalraRex.Kendox4.SDocument document;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string[] folders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string protectionDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string lifeCycle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public string startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SSignature[] signatures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=12)]
        public string storeID;
        
        public SaveFileJSONRequest() {
        }
        
        public SaveFileJSONRequest(string userGuid, string fileAsBase64String, string fileName, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            this.userGuid = userGuid;
            this.fileAsBase64String = fileAsBase64String;
            this.fileName = fileName;
            this.importTemplateName = importTemplateName;
            this.document = document;
            this.folders = folders;
            this.protectionDomain = protectionDomain;
            this.lifeCycle = lifeCycle;
            this.startDate = startDate;
            this.signatures = signatures;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFile", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] fileAsByteArray;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string importTemplateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public JalraRex.Kendox4.SDocument document;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string[] folders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string protectionDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string lifeCycle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public string startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SSignature[] signatures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=12)]
        public string storeID;
        
        public SaveFileRequest() {
        }
        
        public SaveFileRequest(string userGuid, byte[] fileAsByteArray, string fileName, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            this.userGuid = userGuid;
            this.fileAsByteArray = fileAsByteArray;
            this.fileName = fileName;
            this.importTemplateName = importTemplateName;
            this.document = document;
            this.folders = folders;
            this.protectionDomain = protectionDomain;
            this.lifeCycle = lifeCycle;
            this.startDate = startDate;
            this.signatures = signatures;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFileResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string SaveFileResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string newStoreID;
        
        public SaveFileResponse() {
        }
        
        public SaveFileResponse(string SaveFileResult, string newStoreID) {
            this.SaveFileResult = SaveFileResult;
            this.newStoreID = newStoreID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFileWithTransactionJSON", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileWithTransactionJSONRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string transactionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string importTemplateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public JalraRex.Kendox4.SDocument document;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string[] folders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string protectionDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string lifeCycle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SSignature[] signatures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string storeID;
        
        public SaveFileWithTransactionJSONRequest() {
        }
        
        public SaveFileWithTransactionJSONRequest(string userGuid, string transactionID, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            this.userGuid = userGuid;
            this.transactionID = transactionID;
            this.importTemplateName = importTemplateName;
            this.document = document;
            this.folders = folders;
            this.protectionDomain = protectionDomain;
            this.lifeCycle = lifeCycle;
            this.startDate = startDate;
            this.signatures = signatures;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFileWithTransactionIgnoreIsRequired", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileWithTransactionIgnoreIsRequiredRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string transactionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string importTemplateName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool ignoreIsRequired;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public JalraRex.Kendox4.SDocument document;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string[] folders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string protectionDomain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string lifeCycle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public string startDate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SSignature[] signatures;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=12)]
        public string storeID;
        
        public SaveFileWithTransactionIgnoreIsRequiredRequest() {
        }
        
        public SaveFileWithTransactionIgnoreIsRequiredRequest(string userGuid, string transactionID, string importTemplateName, bool ignoreIsRequired, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            this.userGuid = userGuid;
            this.transactionID = transactionID;
            this.importTemplateName = importTemplateName;
            this.ignoreIsRequired = ignoreIsRequired;
            this.document = document;
            this.folders = folders;
            this.protectionDomain = protectionDomain;
            this.lifeCycle = lifeCycle;
            this.startDate = startDate;
            this.signatures = signatures;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveFileWithTransactionIgnoreIsRequiredResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class SaveFileWithTransactionIgnoreIsRequiredResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string SaveFileWithTransactionIgnoreIsRequiredResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string newStoreID;
        
        public SaveFileWithTransactionIgnoreIsRequiredResponse() {
        }
        
        public SaveFileWithTransactionIgnoreIsRequiredResponse(string SaveFileWithTransactionIgnoreIsRequiredResult, string newStoreID) {
            this.SaveFileWithTransactionIgnoreIsRequiredResult = SaveFileWithTransactionIgnoreIsRequiredResult;
            this.newStoreID = newStoreID;
        }
    }
}
