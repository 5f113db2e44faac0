namespace JalraRex.Kendox4;

// JalraRex.Kendox4.SaveFileWithTransactionRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "SaveFileWithTransaction", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
public class SaveFileWithTransactionRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string transactionID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string importTemplateName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public SDocument document;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    public string[] folders;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    public string protectionDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 6)]
    public string lifeCycle;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 7)]
    public string startDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 8)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SSignature[] signatures;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 9)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 10)]
    public string currentUICulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 11)]
    public string storeID;

    public SaveFileWithTransactionRequest() {
    }

    public SaveFileWithTransactionRequest(string userGuid, string transactionID, string importTemplateName, SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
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

// JalraRex.Kendox4.SaveFileWithTransactionResponse
[System.ServiceModel.MessageContractAttribute(WrapperName = "SaveFileWithTransactionResponse", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
public class SaveFileWithTransactionResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string SaveFileWithTransactionResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string newStoreID;

    public SaveFileWithTransactionResponse() {
    }

    public SaveFileWithTransactionResponse(string SaveFileWithTransactionResult, string newStoreID) {
        this.SaveFileWithTransactionResult = SaveFileWithTransactionResult;
        this.newStoreID = newStoreID;
    }
}

// JalraRex.Kendox4.GetPropertyTypeTemplatesRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetPropertyTypeTemplates", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class GetPropertyTypeTemplatesRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string currentUICulture;

    public GetPropertyTypeTemplatesRequest() {
    }

    public GetPropertyTypeTemplatesRequest(string userGuid, string currentCulture, string currentUICulture) {
        this.userGuid = userGuid;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
    }
}

// JalraRex.Kendox4.GetSignatureProfilesRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetSignatureProfiles", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class GetSignatureProfilesRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string currentUICulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public SignatureProfileDomain signatureProfileDomain;

    public GetSignatureProfilesRequest() {
    }

    public GetSignatureProfilesRequest(string userGuid, string currentCulture, string currentUICulture, SignatureProfileDomain signatureProfileDomain) {
        this.userGuid = userGuid;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.signatureProfileDomain = signatureProfileDomain;
    }
}

// JalraRex.Kendox4.GetAllImportTemplatesRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetAllImportTemplates", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
public class GetAllImportTemplatesRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string currentUICulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public bool forImport;

    public GetAllImportTemplatesRequest() {
    }

    public GetAllImportTemplatesRequest(string userGuid, string currentCulture, string currentUICulture, bool forImport) {
        this.userGuid = userGuid;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.forImport = forImport;
    }
}

// JalraRex.Kendox4.GetAllImportTemplatesResponse
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetAllImportTemplatesResponse", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
public class GetAllImportTemplatesResponse {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SImportTemplate[] GetAllImportTemplatesResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public bool importTemplateRequired;

    public GetAllImportTemplatesResponse() {
    }

    public GetAllImportTemplatesResponse(SImportTemplate[] GetAllImportTemplatesResult, bool importTemplateRequired) {
        this.GetAllImportTemplatesResult = GetAllImportTemplatesResult;
        this.importTemplateRequired = importTemplateRequired;
    }
}

// JalraRex.Kendox4.GetPossibleValuesLimitedRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "GetPossibleValuesLimited", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class GetPossibleValuesLimitedRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string propertyID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string searchValue;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public int maxReturnValues;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    public string currentUICulture;

    public GetPossibleValuesLimitedRequest() {
    }

    public GetPossibleValuesLimitedRequest(string userGuid, string propertyID, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture) {
        this.userGuid = userGuid;
        this.propertyID = propertyID;
        this.searchValue = searchValue;
        this.maxReturnValues = maxReturnValues;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
    }
}

// JalraRex.Kendox4.UpdateProcessRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateProcess", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class UpdateProcessRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string processID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string protectionDomainID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public string[] recipientIDs;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SComment[] processComments;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    public string processDueDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 6)]
    public string priority;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 7)]
    public string taskReminder;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 8)]
    public string taskDueDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 9)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SComment[] taskComments;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 10)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SDocumentProperty[] properties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 11)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SCustomProperty[] customProperties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 12)]
    [System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
    public byte[] pluginStream;

    public UpdateProcessRequest() {
    }

    public UpdateProcessRequest(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream) {
        this.userGuid = userGuid;
        this.processID = processID;
        this.protectionDomainID = protectionDomainID;
        this.recipientIDs = recipientIDs;
        this.processComments = processComments;
        this.processDueDate = processDueDate;
        this.priority = priority;
        this.taskReminder = taskReminder;
        this.taskDueDate = taskDueDate;
        this.taskComments = taskComments;
        this.properties = properties;
        this.customProperties = customProperties;
        this.pluginStream = pluginStream;
    }
}

// JalraRex.Kendox4.UpdateProcessExtRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateProcessExt", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class UpdateProcessExtRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string processID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string protectionDomainID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public string[] recipientIDs;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SComment[] processComments;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    public string processDueDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 6)]
    public string priority;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 7)]
    public string taskReminder;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 8)]
    public string taskDueDate;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 9)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SComment[] taskComments;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 10)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SDocumentProperty[] properties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 11)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SCustomProperty[] customProperties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 12)]
    [System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
    public byte[] pluginStream;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 13)]
    public string formatCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 14)]
    public string schemaCulture;

    public UpdateProcessExtRequest() {
    }

    public UpdateProcessExtRequest(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream, string formatCulture, string schemaCulture) {
        this.userGuid = userGuid;
        this.processID = processID;
        this.protectionDomainID = protectionDomainID;
        this.recipientIDs = recipientIDs;
        this.processComments = processComments;
        this.processDueDate = processDueDate;
        this.priority = priority;
        this.taskReminder = taskReminder;
        this.taskDueDate = taskDueDate;
        this.taskComments = taskComments;
        this.properties = properties;
        this.customProperties = customProperties;
        this.pluginStream = pluginStream;
        this.formatCulture = formatCulture;
        this.schemaCulture = schemaCulture;
    }
}

// JalraRex.Kendox4.UpdateDocumentPropertiesRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateDocumentProperties", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class UpdateDocumentPropertiesRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string currentUICulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    public string documentID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    public string storeID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SDocumentPropertyUpdate[] docProperties;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 6)]
    public string[] folders;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 7)]
    public string protectionDomain;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 8)]
    public string lifeCycle;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 9)]
    public string startDate;

    public UpdateDocumentPropertiesRequest() {
    }

    public UpdateDocumentPropertiesRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SDocumentPropertyUpdate[] docProperties, string[] folders, string protectionDomain, string lifeCycle, string startDate) {
        this.userGuid = userGuid;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.documentID = documentID;
        this.storeID = storeID;
        this.docProperties = docProperties;
        this.folders = folders;
        this.protectionDomain = protectionDomain;
        this.lifeCycle = lifeCycle;
        this.startDate = startDate;
    }
}

// JalraRex.Kendox4.CheckInRequest
[System.ServiceModel.MessageContractAttribute(WrapperName = "CheckIn", WrapperNamespace = "http://www.kendox.com/", IsWrapped = true)]
[System.Diagnostics.DebuggerStepThrough]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
public class CheckInRequest {

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 0)]
    public string userGuid;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 1)]
    public string documentID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 2)]
    public string storeID;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 3)]
    [System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
    public byte[] data;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 4)]
    public string comment;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 5)]
    public string versionNumber;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 6)]
    public bool overwrite;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 7)]
    public string fileName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 8)]
    [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
    public SSignature[] signatures;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 9)]
    public SLifeCycleState nextLifeCycleState;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 10)]
    public string currentCulture;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.kendox.com/", Order = 11)]
    public string currentUICulture;

    public CheckInRequest() {
    }

    public CheckInRequest(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, string currentCulture, string currentUICulture) {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.data = data;
        this.comment = comment;
        this.versionNumber = versionNumber;
        this.overwrite = overwrite;
        this.fileName = fileName;
        this.signatures = signatures;
        this.nextLifeCycleState = nextLifeCycleState;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
    }
}
