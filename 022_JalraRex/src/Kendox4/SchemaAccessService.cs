namespace JalraRex.Kendox4 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllUsersWithRights", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllUsersWithRightsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public bool includeDeletedUsers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string protectionDomainName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string[] accessOperationIDs;

        public GetAllUsersWithRightsRequest() {
        }

        public GetAllUsersWithRightsRequest(string userGuid, string schemaLanguage, bool includeDeletedUsers, string protectionDomainName, string[] accessOperationIDs) {
            this.userGuid = userGuid;
            this.schemaLanguage = schemaLanguage;
            this.includeDeletedUsers = includeDeletedUsers;
            this.protectionDomainName = protectionDomainName;
            this.accessOperationIDs = accessOperationIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllUserGroups", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllUserGroupsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;

        public GetAllUserGroupsRequest() {
        }

        public GetAllUserGroupsRequest(string userGuid, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllUserGroupsWithRights", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllUserGroupsWithRightsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string protectionDomainName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string[] accessOperationIDs;

        public GetAllUserGroupsWithRightsRequest() {
        }

        public GetAllUserGroupsWithRightsRequest(string userGuid, string schemaLanguage, string protectionDomainName, string[] accessOperationIDs) {
            this.userGuid = userGuid;
            this.schemaLanguage = schemaLanguage;
            this.protectionDomainName = protectionDomainName;
            this.accessOperationIDs = accessOperationIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPropertyTypePluginList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetPropertyTypePluginListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool excludeSystemOnly;

        public GetPropertyTypePluginListRequest() {
        }

        public GetPropertyTypePluginListRequest(string userGuid, string currentCulture, string currentUICulture, bool excludeSystemOnly) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.excludeSystemOnly = excludeSystemOnly;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPropertyTypes", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetPropertyTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public PropertyTypeEditEnum editMode;

        public GetPropertyTypesRequest() {
        }

        public GetPropertyTypesRequest(string userGuid, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.editMode = editMode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPropertyType", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetPropertyTypeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string propertyTypeName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string uiCulture;

        public GetPropertyTypeRequest() {
        }

        public GetPropertyTypeRequest(string userGuid, string propertyTypeName, string uiCulture) {
            this.userGuid = userGuid;
            this.propertyTypeName = propertyTypeName;
            this.uiCulture = uiCulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPropertyCategoryList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetPropertyCategoryListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;

        public GetPropertyCategoryListRequest() {
        }

        public GetPropertyCategoryListRequest(string userGuid, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSchemaLanguages", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetSchemaLanguagesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string schemaCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string uiCulture;

        public GetSchemaLanguagesRequest() {
        }

        public GetSchemaLanguagesRequest(string userGuid, string schemaCulture, string uiCulture) {
            this.userGuid = userGuid;
            this.schemaCulture = schemaCulture;
            this.uiCulture = uiCulture;
        }
    }
}
