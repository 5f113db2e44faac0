namespace JalraRex.Kendox4
{
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllProtectionDomains", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllProtectionDomainsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public bool forImport;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public GetAllProtectionDomainsRequest()
        {
        }
        
        public GetAllProtectionDomainsRequest(string userGuid, bool forImport, string currentCulture, string currentUICulture)
        {
            this.userGuid = userGuid;
            this.forImport = forImport;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllProtectionDomainsWithRights", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllProtectionDomainsWithRightsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string schemaLanguage;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string[] accessOperationIDs;
        
        public GetAllProtectionDomainsWithRightsRequest()
        {
        }
        
        public GetAllProtectionDomainsWithRightsRequest(string userGuid, string schemaLanguage, string[] accessOperationIDs)
        {
            this.userGuid = userGuid;
            this.schemaLanguage = schemaLanguage;
            this.accessOperationIDs = accessOperationIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOverlayDocument", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetOverlayDocumentRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;
        
        public GetOverlayDocumentRequest()
        {
        }
        
        public GetOverlayDocumentRequest(string userGuid, string documentID, string storeID)
        {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOverlayDocumentResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetOverlayDocumentResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOverlayDocumentResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.OverlayDocument overlayInfo;
        
        public GetOverlayDocumentResponse()
        {
        }
        
        public GetOverlayDocumentResponse(byte[] GetOverlayDocumentResult, JalraRex.Kendox4.OverlayDocument overlayInfo)
        {
            this.GetOverlayDocumentResult = GetOverlayDocumentResult;
            this.overlayInfo = overlayInfo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOverlayDocumentConverted", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetOverlayDocumentConvertedRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string storeID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string profileName;

        public GetOverlayDocumentConvertedRequest()
        {
        }
        
        public GetOverlayDocumentConvertedRequest(string userGuid, string documentID, string storeID, string profileName)
        {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.storeID = storeID;
            this.profileName = profileName;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOverlayDocumentConvertedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetOverlayDocumentConvertedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOverlayDocumentConvertedResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.OverlayDocument overlayInfo;
        
        public GetOverlayDocumentConvertedResponse()
        {
        }
        
        public GetOverlayDocumentConvertedResponse(byte[] GetOverlayDocumentConvertedResult, JalraRex.Kendox4.OverlayDocument overlayInfo)
        {
            this.GetOverlayDocumentConvertedResult = GetOverlayDocumentConvertedResult;
            this.overlayInfo = overlayInfo;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllProcessTemplates", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetAllProcessTemplatesRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public bool forCreation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public bool includeExpired;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string formatCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string schemaCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string uiCulture;
        
        public GetAllProcessTemplatesRequest()
        {
        }
        
        public GetAllProcessTemplatesRequest(string userGuid, bool forCreation, bool includeExpired, string formatCulture, string schemaCulture, string uiCulture)
        {
            this.userGuid = userGuid;
            this.forCreation = forCreation;
            this.includeExpired = includeExpired;
            this.formatCulture = formatCulture;
            this.schemaCulture = schemaCulture;
            this.uiCulture = uiCulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateProcess", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class CreateProcessRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public JalraRex.Kendox4.SProcessTemplateExt processTemplate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public int daysDue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SComment[] comments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public JalraRex.Kendox4.PriorityEnum priority;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public string[] userIDsForFirstTask;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        public bool editingByAll;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocumentProperty[] properties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string protectionDomainID;
        
        public CreateProcessRequest()
        {
        }
        
        public CreateProcessRequest(string userGuid, string currentCulture, string currentUICulture, JalraRex.Kendox4.SProcessTemplateExt processTemplate, string name, int daysDue, JalraRex.Kendox4.SComment[] comments, JalraRex.Kendox4.PriorityEnum priority, string[] userIDsForFirstTask, bool editingByAll, JalraRex.Kendox4.SDocumentProperty[] properties, string protectionDomainID)
        {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.processTemplate = processTemplate;
            this.name = name;
            this.daysDue = daysDue;
            this.comments = comments;
            this.priority = priority;
            this.userIDsForFirstTask = userIDsForFirstTask;
            this.editingByAll = editingByAll;
            this.properties = properties;
            this.protectionDomainID = protectionDomainID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateProcessWithoutTasks", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class CreateProcessWithoutTasksRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public JalraRex.Kendox4.SProcessTemplateExt processTemplate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string name;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public int daysDue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SComment[] comments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public JalraRex.Kendox4.PriorityEnum priority;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocumentProperty[] properties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        public string protectionDomainID;
        
        public CreateProcessWithoutTasksRequest()
        {
        }
        
        public CreateProcessWithoutTasksRequest(string userGuid, string currentCulture, string currentUICulture, JalraRex.Kendox4.SProcessTemplateExt processTemplate, string name, int daysDue, JalraRex.Kendox4.SComment[] comments, JalraRex.Kendox4.PriorityEnum priority, JalraRex.Kendox4.SDocumentProperty[] properties, string protectionDomainID)
        {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.processTemplate = processTemplate;
            this.name = name;
            this.daysDue = daysDue;
            this.comments = comments;
            this.priority = priority;
            this.properties = properties;
            this.protectionDomainID = protectionDomainID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentsFromProcess", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentsFromProcessRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string formatCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string schemaCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string processID;
        
        public GetDocumentsFromProcessRequest()
        {
        }
        
        public GetDocumentsFromProcessRequest(string userGuid, string formatCulture, string schemaCulture, string processID)
        {
            this.userGuid = userGuid;
            this.formatCulture = formatCulture;
            this.schemaCulture = schemaCulture;
            this.processID = processID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDocumentsFromProcessResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class GetDocumentsFromProcessResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocument[] GetDocumentsFromProcessResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.SSearchFolderColumnsConfig searchFolderConfig;
        
        public GetDocumentsFromProcessResponse()
        {
        }
        
        public GetDocumentsFromProcessResponse(JalraRex.Kendox4.SDocument[] GetDocumentsFromProcessResult, JalraRex.Kendox4.SSearchFolderColumnsConfig searchFolderConfig)
        {
            this.GetDocumentsFromProcessResult = GetDocumentsFromProcessResult;
            this.searchFolderConfig = searchFolderConfig;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentFromTemplate", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class CreateDocumentFromTemplateRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool isDossierFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string urlRiaClient;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public JalraRex.Kendox4.SDocument template;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocument[] module;
        
        public CreateDocumentFromTemplateRequest()
        {
        }
        
        public CreateDocumentFromTemplateRequest(string userGuid, string currentCulture, string currentUICulture, bool isDossierFile, string documentID, string urlRiaClient, JalraRex.Kendox4.SDocument template, JalraRex.Kendox4.SDocument[] module)
        {
            this.userGuid = userGuid;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.isDossierFile = isDossierFile;
            this.documentID = documentID;
            this.urlRiaClient = urlRiaClient;
            this.template = template;
            this.module = module;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentFromTemplateResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class CreateDocumentFromTemplateResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CreateDocumentFromTemplateResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public JalraRex.Kendox4.SDocument docInformation;
        
        public CreateDocumentFromTemplateResponse()
        {
        }
        
        public CreateDocumentFromTemplateResponse(byte[] CreateDocumentFromTemplateResult, JalraRex.Kendox4.SDocument docInformation)
        {
            this.CreateDocumentFromTemplateResult = CreateDocumentFromTemplateResult;
            this.docInformation = docInformation;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateProtectionDomain", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class CreateProtectionDomainRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string protectionDomainName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SRole[] roles;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public CreateProtectionDomainRequest()
        {
        }
        
        public CreateProtectionDomainRequest(string userGuid, string protectionDomainName, JalraRex.Kendox4.SRole[] roles, string currentCulture, string currentUICulture)
        {
            this.userGuid = userGuid;
            this.protectionDomainName = protectionDomainName;
            this.roles = roles;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditProtectionDomain", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public class EditProtectionDomainRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string protectionDomainID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string newProtectionDomainName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SRole[] newRoles;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public string currentUICulture;

        public EditProtectionDomainRequest()
        {
        }
        
        public EditProtectionDomainRequest(string userGuid, string protectionDomainID, string newProtectionDomainName, JalraRex.Kendox4.SRole[] newRoles, string currentCulture, string currentUICulture)
        {
            this.userGuid = userGuid;
            this.protectionDomainID = protectionDomainID;
            this.newProtectionDomainName = newProtectionDomainName;
            this.newRoles = newRoles;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
}
