#pragma warning disable 1591

namespace JalraRex.Kendox4 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateDocumentReminder", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateDocumentReminderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocument[] documentList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public JalraRex.Kendox4.SReminder reminder;
        
        public CreateDocumentReminderRequest() {
        }
        
        public CreateDocumentReminderRequest(string userGuid, JalraRex.Kendox4.SDocument[] documentList, string currentCulture, string currentUICulture, JalraRex.Kendox4.SReminder reminder) {
            this.userGuid = userGuid;
            this.documentList = documentList;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.reminder = reminder;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetThumbnailList", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetThumbnailListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocument[] documentList;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public int selectedDocumentIndex;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public JalraRex.Kendox4.SThumbnail firstThumbnail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public JalraRex.Kendox4.SThumbnail lastThumbnail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        public int previousThumbnails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public int nextThumbnails;
        
        public GetThumbnailListRequest() {
        }
        
        public GetThumbnailListRequest(string userGuid, JalraRex.Kendox4.SDocument[] documentList, int selectedDocumentIndex, JalraRex.Kendox4.SThumbnail firstThumbnail, JalraRex.Kendox4.SThumbnail lastThumbnail, int previousThumbnails, int nextThumbnails) {
            this.userGuid = userGuid;
            this.documentList = documentList;
            this.selectedDocumentIndex = selectedDocumentIndex;
            this.firstThumbnail = firstThumbnail;
            this.lastThumbnail = lastThumbnail;
            this.previousThumbnails = previousThumbnails;
            this.nextThumbnails = nextThumbnails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetThumbnailListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetThumbnailListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SThumbnail[] GetThumbnailListResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public int previousThumbnails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public int nextThumbnails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public bool hasMorePreviousThumbnails;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public bool hasMoreNextThumbnails;
        
        public GetThumbnailListResponse() {
        }
        
        public GetThumbnailListResponse(JalraRex.Kendox4.SThumbnail[] GetThumbnailListResult, int previousThumbnails, int nextThumbnails, bool hasMorePreviousThumbnails, bool hasMoreNextThumbnails) {
            this.GetThumbnailListResult = GetThumbnailListResult;
            this.previousThumbnails = previousThumbnails;
            this.nextThumbnails = nextThumbnails;
            this.hasMorePreviousThumbnails = hasMorePreviousThumbnails;
            this.hasMoreNextThumbnails = hasMoreNextThumbnails;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateRemindersForDocument", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateRemindersForDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SReminder[] reminders;
        
        public UpdateRemindersForDocumentRequest() {
        }
        
        public UpdateRemindersForDocumentRequest(string userGuid, string documentID, string currentCulture, string currentUICulture, JalraRex.Kendox4.SReminder[] reminders) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
            this.reminders = reminders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllRemindersForDocument", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllRemindersForDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public GetAllRemindersForDocumentRequest() {
        }
        
        public GetAllRemindersForDocumentRequest(string userGuid, string documentID, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteRemindersForDocument", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DeleteRemindersForDocumentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string documentID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SReminder[] reminders;
        
        public DeleteRemindersForDocumentRequest() {
        }
        
        public DeleteRemindersForDocumentRequest(string userGuid, string documentID, JalraRex.Kendox4.SReminder[] reminders) {
            this.userGuid = userGuid;
            this.documentID = documentID;
            this.reminders = reminders;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetReleaseHandlersForDossier", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetReleaseHandlersForDossierRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string dossierID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string dossierExtension;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=4)]
        public string currentUICulture;
        
        public GetReleaseHandlersForDossierRequest() {
        }
        
        public GetReleaseHandlersForDossierRequest(string userGuid, string dossierID, string dossierExtension, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.dossierID = dossierID;
            this.dossierExtension = dossierExtension;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteReleaseHandlers", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DeleteReleaseHandlersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SReleaseHandler[] releaseHandlers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public bool IsDossier;
        
        public DeleteReleaseHandlersRequest() {
        }
        
        public DeleteReleaseHandlersRequest(string userGuid, JalraRex.Kendox4.SReleaseHandler[] releaseHandlers, bool IsDossier) {
            this.userGuid = userGuid;
            this.releaseHandlers = releaseHandlers;
            this.IsDossier = IsDossier;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateReleaseHandlers", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateReleaseHandlersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SReleaseHandler[] releaseHandlers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public bool IsDossier;
        
        public UpdateReleaseHandlersRequest() {
        }
        
        public UpdateReleaseHandlersRequest(string userGuid, JalraRex.Kendox4.SReleaseHandler[] releaseHandlers, bool IsDossier) {
            this.userGuid = userGuid;
            this.releaseHandlers = releaseHandlers;
            this.IsDossier = IsDossier;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CheckProperties", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CheckPropertiesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        public string userGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocumentProperty[] docPropertiesToCheck;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public string currentCulture;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=3)]
        public string currentUICulture;
        
        public CheckPropertiesRequest() {
        }
        
        public CheckPropertiesRequest(string userGuid, JalraRex.Kendox4.SDocumentProperty[] docPropertiesToCheck, string currentCulture, string currentUICulture) {
            this.userGuid = userGuid;
            this.docPropertiesToCheck = docPropertiesToCheck;
            this.currentCulture = currentCulture;
            this.currentUICulture = currentUICulture;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchJSON", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchJSONRequest {
        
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
        public JalraRex.Kendox4.SSearchCondition[] searchConditions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SInfoStore[] searchStores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string[] listProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string fullTextSearchWords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public bool useWildCard;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string resumePoint;
        
        public SearchJSONRequest() {
        }
        
        public SearchJSONRequest(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, JalraRex.Kendox4.SSearchCondition[] searchConditions, JalraRex.Kendox4.SInfoStore[] searchStores, string[] listProperties, string fullTextSearchWords, JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation, int pageSize, bool useWildCard, string resumePoint) {
            this.userGuid = userGuid;
            this.formatLanguage = formatLanguage;
            this.schemaLanguage = schemaLanguage;
            this.uiLanguage = uiLanguage;
            this.searchConditions = searchConditions;
            this.searchStores = searchStores;
            this.listProperties = listProperties;
            this.fullTextSearchWords = fullTextSearchWords;
            this.fullTextSearchWordRelation = fullTextSearchWordRelation;
            this.pageSize = pageSize;
            this.useWildCard = useWildCard;
            this.resumePoint = resumePoint;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Search", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchRequest {
        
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
        public JalraRex.Kendox4.SSearchCondition[] searchConditions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SInfoStore[] searchStores;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=6)]
        public string[] listProperties;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=7)]
        public string fullTextSearchWords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=8)]
        public JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=9)]
        public int pageSize;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=10)]
        public bool useWildCard;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=11)]
        public string resumePoint;
        
        public SearchRequest() {
        }
        
        public SearchRequest(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, JalraRex.Kendox4.SSearchCondition[] searchConditions, JalraRex.Kendox4.SInfoStore[] searchStores, string[] listProperties, string fullTextSearchWords, JalraRex.Kendox4.FulltextWordRelations fullTextSearchWordRelation, int pageSize, bool useWildCard, string resumePoint) {
            this.userGuid = userGuid;
            this.formatLanguage = formatLanguage;
            this.schemaLanguage = schemaLanguage;
            this.uiLanguage = uiLanguage;
            this.searchConditions = searchConditions;
            this.searchStores = searchStores;
            this.listProperties = listProperties;
            this.fullTextSearchWords = fullTextSearchWords;
            this.fullTextSearchWordRelation = fullTextSearchWordRelation;
            this.pageSize = pageSize;
            this.useWildCard = useWildCard;
            this.resumePoint = resumePoint;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public JalraRex.Kendox4.SDocument[] SearchResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=1)]
        public string resumePoint;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.kendox.com/", Order=2)]
        public bool hasMore;
        
        public SearchResponse() {
        }
        
        public SearchResponse(JalraRex.Kendox4.SDocument[] SearchResult, string resumePoint, bool hasMore) {
            this.SearchResult = SearchResult;
            this.resumePoint = resumePoint;
            this.hasMore = hasMore;
        }
    }
}
#pragma warning restore 1591
