namespace JalraRex.Kendox4;

#pragma warning disable

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithLifeCycle", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithLifeCycleRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public string comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public string versionNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
    public bool overwrite;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
    public string fileName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SSignature[] signatures;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
    public string lifeCycleName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
    public string currentCulture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
    public string currentUICulture;
    
    public CheckInWithLifeCycleRequest()
    {
    }
    
    public CheckInWithLifeCycleRequest(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, string lifeCycleName, string currentCulture, string currentUICulture)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.data = data;
        this.comment = comment;
        this.versionNumber = versionNumber;
        this.overwrite = overwrite;
        this.fileName = fileName;
        this.signatures = signatures;
        this.lifeCycleName = lifeCycleName;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithLifeCycleResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithLifeCycleResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public bool CheckInWithLifeCycleResult;
    
    public CheckInWithLifeCycleResponse()
    {
    }
    
    public CheckInWithLifeCycleResponse(bool CheckInWithLifeCycleResult)
    {
        this.CheckInWithLifeCycleResult = CheckInWithLifeCycleResult;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithProperties", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithPropertiesRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] data;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public string comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public string versionNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
    public bool overwrite;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
    public string fileName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SSignature[] signatures;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
    public SLifeCycleState nextLifeCycleState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SDocumentPropertyUpdate[] docProperties;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
    public string currentCulture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=12)]
    public string currentUICulture;
    
    public CheckInWithPropertiesRequest()
    {
    }
    
    public CheckInWithPropertiesRequest(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, SDocumentPropertyUpdate[] docProperties, string currentCulture, string currentUICulture)
    {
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
        this.docProperties = docProperties;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithPropertiesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithPropertiesResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public bool CheckInWithPropertiesResult;
    
    public CheckInWithPropertiesResponse()
    {
    }
    
    public CheckInWithPropertiesResponse(bool CheckInWithPropertiesResult)
    {
        this.CheckInWithPropertiesResult = CheckInWithPropertiesResult;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithTransaction", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithTransactionRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public string transactionID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public string comment;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public string versionNumber;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
    public bool overwrite;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
    public string fileName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SSignature[] signatures;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
    public SLifeCycleState nextLifeCycleState;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
    public string currentCulture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
    public string currentUICulture;
    
    public CheckInWithTransactionRequest()
    {
    }
    
    public CheckInWithTransactionRequest(string userGuid, string documentID, string storeID, string transactionID, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, string currentCulture, string currentUICulture)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.transactionID = transactionID;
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

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckInWithTransactionResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckInWithTransactionResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public bool CheckInWithTransactionResult;
    
    public CheckInWithTransactionResponse()
    {
    }
    
    public CheckInWithTransactionResponse(bool CheckInWithTransactionResult)
    {
        this.CheckInWithTransactionResult = CheckInWithTransactionResult;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckOut", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckOutRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    public CheckOutRequest()
    {
    }
    
    public CheckOutRequest(string userGuid, string documentID, string storeID)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(WrapperName="CheckOutResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class CheckOutResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] CheckOutResult;
    
    public CheckOutResponse()
    {
    }
    
    public CheckOutResponse(byte[] CheckOutResult)
    {
        this.CheckOutResult = CheckOutResult;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentPageCount", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentPageCountRequest
{
    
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

    public GetDocumentPageCountRequest()
    {
    }
    
    public GetDocumentPageCountRequest(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string profileName, bool includeAnnotations)
    {
        this.userGuid = userGuid;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.documentID = documentID;
        this.storeID = storeID;
        this.profileName = profileName;
        this.includeAnnotations = includeAnnotations;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentPageCountResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentPageCountResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string GetDocumentPageCountResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public SDocument documentInfo;
    
    public GetDocumentPageCountResponse()
    {
    }
    
    public GetDocumentPageCountResponse(string GetDocumentPageCountResult, SDocument documentInfo)
    {
        this.GetDocumentPageCountResult = GetDocumentPageCountResult;
        this.documentInfo = documentInfo;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionConverted", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionConvertedRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public string versionID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public string profileName;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public bool includeAnnotations;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
    public int pageNumber;
    
    public GetDocumentFileVersionConvertedRequest()
    {
    }
    
    public GetDocumentFileVersionConvertedRequest(string userGuid, string documentID, string storeID, string versionID, string profileName, bool includeAnnotations, int pageNumber)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.versionID = versionID;
        this.profileName = profileName;
        this.includeAnnotations = includeAnnotations;
        this.pageNumber = pageNumber;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionConvertedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionConvertedResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] GetDocumentFileVersionConvertedResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public SDocument documentInfo;
    
    public GetDocumentFileVersionConvertedResponse()
    {
    }
    
    public GetDocumentFileVersionConvertedResponse(byte[] GetDocumentFileVersionConvertedResult, SDocument documentInfo)
    {
        this.GetDocumentFileVersionConvertedResult = GetDocumentFileVersionConvertedResult;
        this.documentInfo = documentInfo;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersion", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public string versionID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public bool includeAnnotations;
    
    public GetDocumentFileVersionRequest()
    {
    }
    
    public GetDocumentFileVersionRequest(string userGuid, string documentID, string storeID, string versionID, bool includeAnnotations)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.versionID = versionID;
        this.includeAnnotations = includeAnnotations;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] GetDocumentFileVersionResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public SDocument documentInfo;
    
    public GetDocumentFileVersionResponse()
    {
    }
    
    public GetDocumentFileVersionResponse(byte[] GetDocumentFileVersionResult, SDocument documentInfo)
    {
        this.GetDocumentFileVersionResult = GetDocumentFileVersionResult;
        this.documentInfo = documentInfo;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionPageCount", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionPageCountRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string documentID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string storeID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public string versionID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public string profileName;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public bool includeAnnotations;

    public GetDocumentFileVersionPageCountRequest()
    {
    }
    
    public GetDocumentFileVersionPageCountRequest(string userGuid, string documentID, string storeID, string versionID, string profileName, bool includeAnnotations)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.versionID = versionID;
        this.profileName = profileName;
        this.includeAnnotations = includeAnnotations;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentFileVersionPageCountResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetDocumentFileVersionPageCountResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string GetDocumentFileVersionPageCountResult;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public SDocument documentInfo;
    
    public GetDocumentFileVersionPageCountResponse()
    {
    }
    
    public GetDocumentFileVersionPageCountResponse(string GetDocumentFileVersionPageCountResult, SDocument documentInfo)
    {
        this.GetDocumentFileVersionPageCountResult = GetDocumentFileVersionPageCountResult;
        this.documentInfo = documentInfo;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetVersionListRequest
{
    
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

    public GetVersionListRequest()
    {
    }
    
    public GetVersionListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, int pageSize)
    {
        this.userGuid = userGuid;
        this.documentID = documentID;
        this.storeID = storeID;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.pageSize = pageSize;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetVersionListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetVersionListResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SDocumentVersion[] GetVersionListResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public bool hasMore;

    public GetVersionListResponse()
    {
    }
    
    public GetVersionListResponse(SDocumentVersion[] GetVersionListResult, bool hasMore)
    {
        this.GetVersionListResult = GetVersionListResult;
        this.hasMore = hasMore;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserLogList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetUserLogListRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string userID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public string currentCulture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public string currentUICulture;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
    public int startIndex;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
    public int count;
    
    public GetUserLogListRequest()
    {
    }
    
    public GetUserLogListRequest(string userGuid, string userID, string currentCulture, string currentUICulture, int startIndex, int count)
    {
        this.userGuid = userGuid;
        this.userID = userID;
        this.currentCulture = currentCulture;
        this.currentUICulture = currentUICulture;
        this.startIndex = startIndex;
        this.count = count;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="GetUserLogListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class GetUserLogListResponse
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public SUserLog[] GetUserLogListResult;

    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public bool hasMore;

    public GetUserLogListResponse()
    {
    }
    
    public GetUserLogListResponse(SUserLog[] GetUserLogListResult, bool hasMore)
    {
        this.GetUserLogListResult = GetUserLogListResult;
        this.hasMore = hasMore;
    }
}

[System.Diagnostics.DebuggerStepThrough()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUserLogEntries", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
public partial class RemoveUserLogEntriesRequest
{
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
    public string userGuid;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
    public string userID;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
    public int startIndex;
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
    public int count;
    
    public RemoveUserLogEntriesRequest()
    {
    }
    
    public RemoveUserLogEntriesRequest(string userGuid, string userID, int startIndex, int count)
    {
        this.userGuid = userGuid;
        this.userID = userID;
        this.startIndex = startIndex;
        this.count = count;
    }
}
