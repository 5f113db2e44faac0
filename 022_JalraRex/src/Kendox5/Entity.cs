namespace JalraRex.Kendox5
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StatisticCounterDescriptionContract", Namespace="http://www.kendox.com/InfoShare")]
    [System.SerializableAttribute()]
    public class StatisticCounterDescriptionContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanHandleDataScopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CanHandleUserScopeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private StringGlobalContract DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private StringGlobalContract DisplayNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHandleDataScope {
            get {
                return this.CanHandleDataScopeField;
            }
            set {
                if ((this.CanHandleDataScopeField.Equals(value) != true)) {
                    this.CanHandleDataScopeField = value;
                    this.RaisePropertyChanged("CanHandleDataScope");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanHandleUserScope {
            get {
                return this.CanHandleUserScopeField;
            }
            set {
                if ((this.CanHandleUserScopeField.Equals(value) != true)) {
                    this.CanHandleUserScopeField = value;
                    this.RaisePropertyChanged("CanHandleUserScope");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CounterName {
            get {
                return this.CounterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterNameField, value) != true)) {
                    this.CounterNameField = value;
                    this.RaisePropertyChanged("CounterName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StringGlobalContract Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public StringGlobalContract DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuditConfigurationContract", Namespace="http://www.kendox.com/InfoShare")]
    [System.SerializableAttribute()]
    public class AuditConfigurationContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LogAdministrativeChangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogAdministrativeChangesActivationDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LogAuthenticationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogAuthenticationActivationDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LogDocumentOperationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogDocumentOperationsActivationDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProtectFromDeleteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProtectFromDeleteActivationDateTimeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LogAdministrativeChanges {
            get {
                return this.LogAdministrativeChangesField;
            }
            set {
                if ((this.LogAdministrativeChangesField.Equals(value) != true)) {
                    this.LogAdministrativeChangesField = value;
                    this.RaisePropertyChanged("LogAdministrativeChanges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogAdministrativeChangesActivationDateTime {
            get {
                return this.LogAdministrativeChangesActivationDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogAdministrativeChangesActivationDateTimeField, value) != true)) {
                    this.LogAdministrativeChangesActivationDateTimeField = value;
                    this.RaisePropertyChanged("LogAdministrativeChangesActivationDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LogAuthentication {
            get {
                return this.LogAuthenticationField;
            }
            set {
                if ((this.LogAuthenticationField.Equals(value) != true)) {
                    this.LogAuthenticationField = value;
                    this.RaisePropertyChanged("LogAuthentication");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogAuthenticationActivationDateTime {
            get {
                return this.LogAuthenticationActivationDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogAuthenticationActivationDateTimeField, value) != true)) {
                    this.LogAuthenticationActivationDateTimeField = value;
                    this.RaisePropertyChanged("LogAuthenticationActivationDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LogDocumentOperations {
            get {
                return this.LogDocumentOperationsField;
            }
            set {
                if ((this.LogDocumentOperationsField.Equals(value) != true)) {
                    this.LogDocumentOperationsField = value;
                    this.RaisePropertyChanged("LogDocumentOperations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogDocumentOperationsActivationDateTime {
            get {
                return this.LogDocumentOperationsActivationDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogDocumentOperationsActivationDateTimeField, value) != true)) {
                    this.LogDocumentOperationsActivationDateTimeField = value;
                    this.RaisePropertyChanged("LogDocumentOperationsActivationDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProtectFromDelete {
            get {
                return this.ProtectFromDeleteField;
            }
            set {
                if ((this.ProtectFromDeleteField.Equals(value) != true)) {
                    this.ProtectFromDeleteField = value;
                    this.RaisePropertyChanged("ProtectFromDelete");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProtectFromDeleteActivationDateTime {
            get {
                return this.ProtectFromDeleteActivationDateTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProtectFromDeleteActivationDateTimeField, value) != true)) {
                    this.ProtectFromDeleteActivationDateTimeField = value;
                    this.RaisePropertyChanged("ProtectFromDeleteActivationDateTime");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkspacePreloadOptionsContract", Namespace="http://www.kendox.com/InfoShare")]
    [System.SerializableAttribute()]
    public class WorkspacePreloadOptionsContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool BlobStoreProvidersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CloudSchemaStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CurrentlyAllowedImportTemplatesForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CurrentlyAllowedInfoStoresForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CurrentlyAllowedProtectionDomainsForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DocumentConvertingSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GlobalSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InfoStoresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PreloadAllField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SchemaStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SecurityStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ServerInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserAdminAccessRightsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserStoreField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BlobStoreProviders {
            get {
                return this.BlobStoreProvidersField;
            }
            set {
                if ((this.BlobStoreProvidersField.Equals(value) != true)) {
                    this.BlobStoreProvidersField = value;
                    this.RaisePropertyChanged("BlobStoreProviders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CloudSchemaStore {
            get {
                return this.CloudSchemaStoreField;
            }
            set {
                if ((this.CloudSchemaStoreField.Equals(value) != true)) {
                    this.CloudSchemaStoreField = value;
                    this.RaisePropertyChanged("CloudSchemaStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CurrentlyAllowedImportTemplatesForCreating {
            get {
                return this.CurrentlyAllowedImportTemplatesForCreatingField;
            }
            set {
                if ((this.CurrentlyAllowedImportTemplatesForCreatingField.Equals(value) != true)) {
                    this.CurrentlyAllowedImportTemplatesForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedImportTemplatesForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CurrentlyAllowedInfoStoresForCreating {
            get {
                return this.CurrentlyAllowedInfoStoresForCreatingField;
            }
            set {
                if ((this.CurrentlyAllowedInfoStoresForCreatingField.Equals(value) != true)) {
                    this.CurrentlyAllowedInfoStoresForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedInfoStoresForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CurrentlyAllowedProtectionDomainsForCreating {
            get {
                return this.CurrentlyAllowedProtectionDomainsForCreatingField;
            }
            set {
                if ((this.CurrentlyAllowedProtectionDomainsForCreatingField.Equals(value) != true)) {
                    this.CurrentlyAllowedProtectionDomainsForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedProtectionDomainsForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DocumentConvertingSettings {
            get {
                return this.DocumentConvertingSettingsField;
            }
            set {
                if ((this.DocumentConvertingSettingsField.Equals(value) != true)) {
                    this.DocumentConvertingSettingsField = value;
                    this.RaisePropertyChanged("DocumentConvertingSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GlobalSettings {
            get {
                return this.GlobalSettingsField;
            }
            set {
                if ((this.GlobalSettingsField.Equals(value) != true)) {
                    this.GlobalSettingsField = value;
                    this.RaisePropertyChanged("GlobalSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InfoStores {
            get {
                return this.InfoStoresField;
            }
            set {
                if ((this.InfoStoresField.Equals(value) != true)) {
                    this.InfoStoresField = value;
                    this.RaisePropertyChanged("InfoStores");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreloadAll {
            get {
                return this.PreloadAllField;
            }
            set {
                if ((this.PreloadAllField.Equals(value) != true)) {
                    this.PreloadAllField = value;
                    this.RaisePropertyChanged("PreloadAll");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SchemaStore {
            get {
                return this.SchemaStoreField;
            }
            set {
                if ((this.SchemaStoreField.Equals(value) != true)) {
                    this.SchemaStoreField = value;
                    this.RaisePropertyChanged("SchemaStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SecurityStore {
            get {
                return this.SecurityStoreField;
            }
            set {
                if ((this.SecurityStoreField.Equals(value) != true)) {
                    this.SecurityStoreField = value;
                    this.RaisePropertyChanged("SecurityStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ServerInfo {
            get {
                return this.ServerInfoField;
            }
            set {
                if ((this.ServerInfoField.Equals(value) != true)) {
                    this.ServerInfoField = value;
                    this.RaisePropertyChanged("ServerInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserAdminAccessRights {
            get {
                return this.UserAdminAccessRightsField;
            }
            set {
                if ((this.UserAdminAccessRightsField.Equals(value) != true)) {
                    this.UserAdminAccessRightsField = value;
                    this.RaisePropertyChanged("UserAdminAccessRights");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserStore {
            get {
                return this.UserStoreField;
            }
            set {
                if ((this.UserStoreField.Equals(value) != true)) {
                    this.UserStoreField = value;
                    this.RaisePropertyChanged("UserStore");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkspaceContract", Namespace="http://www.kendox.com/InfoShare")]
    [System.SerializableAttribute()]
    public class WorkspaceContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BlobStoreProviderContract[] BlobStoreProvidersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CloudSchemaStoreContract CloudSchemaStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ImportTemplateContract[] CurrentlyAllowedImportTemplatesForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InfoStoreContract[] CurrentlyAllowedInfoStoresForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ProtectionDomainContract[] CurrentlyAllowedProtectionDomainsForCreatingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentConvertingContract[] DocumentConvertingSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private GlobalSettingsContract GlobalSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InfoStoreContract[] InfoStoresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SchemaStoreContract SchemaStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurityStoreContract SecurityStoreField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ServerInfoContract ServerInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] UserAdminAccessRightsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserStoreContract UserStoreField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BlobStoreProviderContract[] BlobStoreProviders {
            get {
                return this.BlobStoreProvidersField;
            }
            set {
                if ((object.ReferenceEquals(this.BlobStoreProvidersField, value) != true)) {
                    this.BlobStoreProvidersField = value;
                    this.RaisePropertyChanged("BlobStoreProviders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CloudSchemaStoreContract CloudSchemaStore {
            get {
                return this.CloudSchemaStoreField;
            }
            set {
                if ((object.ReferenceEquals(this.CloudSchemaStoreField, value) != true)) {
                    this.CloudSchemaStoreField = value;
                    this.RaisePropertyChanged("CloudSchemaStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImportTemplateContract[] CurrentlyAllowedImportTemplatesForCreating {
            get {
                return this.CurrentlyAllowedImportTemplatesForCreatingField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentlyAllowedImportTemplatesForCreatingField, value) != true)) {
                    this.CurrentlyAllowedImportTemplatesForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedImportTemplatesForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfoStoreContract[] CurrentlyAllowedInfoStoresForCreating {
            get {
                return this.CurrentlyAllowedInfoStoresForCreatingField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentlyAllowedInfoStoresForCreatingField, value) != true)) {
                    this.CurrentlyAllowedInfoStoresForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedInfoStoresForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProtectionDomainContract[] CurrentlyAllowedProtectionDomainsForCreating {
            get {
                return this.CurrentlyAllowedProtectionDomainsForCreatingField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentlyAllowedProtectionDomainsForCreatingField, value) != true)) {
                    this.CurrentlyAllowedProtectionDomainsForCreatingField = value;
                    this.RaisePropertyChanged("CurrentlyAllowedProtectionDomainsForCreating");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentConvertingContract[] DocumentConvertingSettings {
            get {
                return this.DocumentConvertingSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentConvertingSettingsField, value) != true)) {
                    this.DocumentConvertingSettingsField = value;
                    this.RaisePropertyChanged("DocumentConvertingSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GlobalSettingsContract GlobalSettings {
            get {
                return this.GlobalSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.GlobalSettingsField, value) != true)) {
                    this.GlobalSettingsField = value;
                    this.RaisePropertyChanged("GlobalSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfoStoreContract[] InfoStores {
            get {
                return this.InfoStoresField;
            }
            set {
                if ((object.ReferenceEquals(this.InfoStoresField, value) != true)) {
                    this.InfoStoresField = value;
                    this.RaisePropertyChanged("InfoStores");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SchemaStoreContract SchemaStore {
            get {
                return this.SchemaStoreField;
            }
            set {
                if ((object.ReferenceEquals(this.SchemaStoreField, value) != true)) {
                    this.SchemaStoreField = value;
                    this.RaisePropertyChanged("SchemaStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SecurityStoreContract SecurityStore {
            get {
                return this.SecurityStoreField;
            }
            set {
                if ((object.ReferenceEquals(this.SecurityStoreField, value) != true)) {
                    this.SecurityStoreField = value;
                    this.RaisePropertyChanged("SecurityStore");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ServerInfoContract ServerInfo {
            get {
                return this.ServerInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerInfoField, value) != true)) {
                    this.ServerInfoField = value;
                    this.RaisePropertyChanged("ServerInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] UserAdminAccessRights {
            get {
                return this.UserAdminAccessRightsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserAdminAccessRightsField, value) != true)) {
                    this.UserAdminAccessRightsField = value;
                    this.RaisePropertyChanged("UserAdminAccessRights");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserStoreContract UserStore {
            get {
                return this.UserStoreField;
            }
            set {
                if ((object.ReferenceEquals(this.UserStoreField, value) != true)) {
                    this.UserStoreField = value;
                    this.RaisePropertyChanged("UserStore");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
