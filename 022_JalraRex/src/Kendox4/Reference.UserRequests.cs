namespace JalraRex.Kendox4 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoveUserLogEntriesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class RemoveUserLogEntriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public bool RemoveUserLogEntriesResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public int remainingEntries;
        
        public RemoveUserLogEntriesResponse() {
        }
        
        public RemoveUserLogEntriesResponse(bool RemoveUserLogEntriesResult, int remainingEntries) {
            this.RemoveUserLogEntriesResult = RemoveUserLogEntriesResult;
            this.remainingEntries = remainingEntries;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllDocumentLinks", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllDocumentLinksRequest {
        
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
        
        public GetAllDocumentLinksRequest() {
        }
        
        public GetAllDocumentLinksRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllDocumentChildLinks", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllDocumentChildLinksRequest {
        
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
        
        public GetAllDocumentChildLinksRequest() {
        }
        
        public GetAllDocumentChildLinksRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UploadChunk", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UploadChunkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string transactionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] buffer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public long offset;
        
        public UploadChunkRequest() {
        }
        
        public UploadChunkRequest(string userGuid, string transactionID, byte[] buffer, long offset) {
            this.userGuid = userGuid;
            this.transactionID = transactionID;
            this.buffer = buffer;
            this.offset = offset;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadChunk", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DownloadChunkRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string transactionID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public long offset;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public long chunkSize;
        
        public DownloadChunkRequest() {
        }
        
        public DownloadChunkRequest(string userGuid, string transactionID, long offset, long chunkSize) {
            this.userGuid = userGuid;
            this.transactionID = transactionID;
            this.offset = offset;
            this.chunkSize = chunkSize;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadChunkResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DownloadChunkResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadChunkResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public long nextOffset;
        
        public DownloadChunkResponse() {
        }
        
        public DownloadChunkResponse(byte[] DownloadChunkResult, long nextOffset) {
            this.DownloadChunkResult = DownloadChunkResult;
            this.nextOffset = nextOffset;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateADFSToken", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateADFSTokenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string serverName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public int serverPort;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string tenantName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string domain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] hashValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public int tokenLifeTime;
        
        public CreateADFSTokenRequest() {
        }
        
        public CreateADFSTokenRequest(string serverName, int serverPort, string tenantName, string userName, string domain, byte[] hashValue, int tokenLifeTime) {
            this.serverName = serverName;
            this.serverPort = serverPort;
            this.tenantName = tenantName;
            this.userName = userName;
            this.domain = domain;
            this.hashValue = hashValue;
            this.tokenLifeTime = tokenLifeTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateApplicationToken", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateApplicationTokenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string serverName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public int serverPort;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string tenantName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string userName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string userPassword;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string domain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] hashValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string applicationID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public int tokenLifeTime;
        
        public CreateApplicationTokenRequest() {
        }
        
        public CreateApplicationTokenRequest(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, byte[] hashValue, string applicationID, int tokenLifeTime) {
            this.serverName = serverName;
            this.serverPort = serverPort;
            this.tenantName = tenantName;
            this.userName = userName;
            this.userPassword = userPassword;
            this.domain = domain;
            this.hashValue = hashValue;
            this.applicationID = applicationID;
            this.tokenLifeTime = tokenLifeTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateApplicationToken2FA", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateApplicationToken2FARequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] hashValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string applicationID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public int tokenLifeTime;
        
        public CreateApplicationToken2FARequest() {
        }
        
        public CreateApplicationToken2FARequest(string userGuid, byte[] hashValue, string applicationID, int tokenLifeTime) {
            this.userGuid = userGuid;
            this.hashValue = hashValue;
            this.applicationID = applicationID;
            this.tokenLifeTime = tokenLifeTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBlogList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetBlogListRequest {
        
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
        
        public GetBlogListRequest() {
        }
        
        public GetBlogListRequest(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllRoles", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllRolesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        public GetAllRolesRequest() {
        }
        
        public GetAllRolesRequest(string userGuid, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateRole", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string roleName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string[] groupIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string[] userIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string[] protectiondDomainIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SAccessOperationCategory[] accessOperationCategories;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string currentUICulture;
        
        public CreateRoleRequest() {
        }
        
        public CreateRoleRequest(string userGuid, string roleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.roleName = roleName;
            this.groupIDs = groupIDs;
            this.userIDs = userIDs;
            this.protectiondDomainIDs = protectiondDomainIDs;
            this.accessOperationCategories = accessOperationCategories;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditRole", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class EditRoleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string roleID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string newRoleName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string[] groupIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string[] userIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string[] protectiondDomainIDs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SAccessOperationCategory[] accessOperationCategories;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public string currentUICulture;
        
        public EditRoleRequest() {
        }
        
        public EditRoleRequest(string userGuid, string roleID, string newRoleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.roleID = roleID;
            this.newRoleName = newRoleName;
            this.groupIDs = groupIDs;
            this.userIDs = userIDs;
            this.protectiondDomainIDs = protectiondDomainIDs;
            this.accessOperationCategories = accessOperationCategories;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllUsers", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllUsersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool includeDeletedUsers;
        
        public GetAllUsersRequest() {
        }
        
        public GetAllUsersRequest(string userGuid, string currentCulture, string currentUICulture, bool includeDeletedUsers) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.includeDeletedUsers = includeDeletedUsers;
        }
    }
}
