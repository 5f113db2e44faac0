namespace JalraRex.Kendox5
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WDP_FilingInformationContract", Namespace="http://www.kendox.com/InfoShare")]
    public class WDP_FilingInformationContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private JalraRex.Kendox5.WDP_DocumentIdContract DocumentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private JalraRex.Kendox5.WDP_StoreIdContract StoreIdField;
        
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
        public JalraRex.Kendox5.WDP_DocumentIdContract DocumentId {
            get {
                return this.DocumentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DocumentIdField, value) != true)) {
                    this.DocumentIdField = value;
                    this.RaisePropertyChanged("DocumentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JalraRex.Kendox5.WDP_StoreIdContract StoreId {
            get {
                return this.StoreIdField;
            }
            set {
                if ((object.ReferenceEquals(this.StoreIdField, value) != true)) {
                    this.StoreIdField = value;
                    this.RaisePropertyChanged("StoreId");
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

namespace JalraRex.Kendox5 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuthenticationClient : System.ServiceModel.ClientBase<JalraRex.Kendox5.Authentication>, JalraRex.Kendox5.Authentication {
        
        public AuthenticationClient() {
        }
        
        public AuthenticationClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public JalraRex.Kendox5.LogonResultContract Logon(string tenantName, string userName, string passwordHashed, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.Logon(tenantName, userName, passwordHashed, clientId, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.LogonResultContract> LogonAsync(string tenantName, string userName, string passwordHashed, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonAsync(tenantName, userName, passwordHashed, clientId, timeZoneOffsetMinutes);
        }
        
        public JalraRex.Kendox5.LogonResultContract LogonWithNewPassword(string tenantName, string userName, string passwordHashed, string newPassword, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithNewPassword(tenantName, userName, passwordHashed, newPassword, clientId, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.LogonResultContract> LogonWithNewPasswordAsync(string tenantName, string userName, string passwordHashed, string newPassword, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithNewPasswordAsync(tenantName, userName, passwordHashed, newPassword, clientId, timeZoneOffsetMinutes);
        }
        
        public JalraRex.Kendox5.LogonResultContract LogonWithSingleSignOn(string tenantName, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithSingleSignOn(tenantName, clientId, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.LogonResultContract> LogonWithSingleSignOnAsync(string tenantName, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithSingleSignOnAsync(tenantName, clientId, timeZoneOffsetMinutes);
        }
        
        public void Logoff(string connectionId) {
            base.Channel.Logoff(connectionId);
        }
        
        public System.Threading.Tasks.Task LogoffAsync(string connectionId) {
            return base.Channel.LogoffAsync(connectionId);
        }
        
        public bool KeepAlive(string connectionId) {
            return base.Channel.KeepAlive(connectionId);
        }
        
        public System.Threading.Tasks.Task<bool> KeepAliveAsync(string connectionId) {
            return base.Channel.KeepAliveAsync(connectionId);
        }
        
        public JalraRex.Kendox5.LogonResultContract LogonWithToken(string tenantName, string token, string tokenType, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithToken(tenantName, token, tokenType, clientId, timeZoneOffsetMinutes);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.LogonResultContract> LogonWithTokenAsync(string tenantName, string token, string tokenType, string clientId, int timeZoneOffsetMinutes) {
            return base.Channel.LogonWithTokenAsync(tenantName, token, tokenType, clientId, timeZoneOffsetMinutes);
        }
        
        public void SendConnectionVerificationCode(string connectionId, string twoWayAuthenticationType) {
            base.Channel.SendConnectionVerificationCode(connectionId, twoWayAuthenticationType);
        }
        
        public System.Threading.Tasks.Task SendConnectionVerificationCodeAsync(string connectionId, string twoWayAuthenticationType) {
            return base.Channel.SendConnectionVerificationCodeAsync(connectionId, twoWayAuthenticationType);
        }
        
        public void SetConnectionVerificationCode(string connectionId, string verificationCode) {
            base.Channel.SetConnectionVerificationCode(connectionId, verificationCode);
        }
        
        public System.Threading.Tasks.Task SetConnectionVerificationCodeAsync(string connectionId, string verificationCode) {
            return base.Channel.SetConnectionVerificationCodeAsync(connectionId, verificationCode);
        }
        
        public bool ResetUserPassword(string tenantName, string user) {
            return base.Channel.ResetUserPassword(tenantName, user);
        }
        
        public System.Threading.Tasks.Task<bool> ResetUserPasswordAsync(string tenantName, string user) {
            return base.Channel.ResetUserPasswordAsync(tenantName, user);
        }
        
        public JalraRex.Kendox5.LastConnectionDateContract GetLastConnectionDate(string tenantName) {
            return base.Channel.GetLastConnectionDate(tenantName);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.LastConnectionDateContract> GetLastConnectionDateAsync(string tenantName) {
            return base.Channel.GetLastConnectionDateAsync(tenantName);
        }
    }
}

namespace JalraRex.Kendox5 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SearchClient : System.ServiceModel.ClientBase<JalraRex.Kendox5.Search>, JalraRex.Kendox5.Search {
        
        public SearchClient() {
        }
        
        public SearchClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public JalraRex.Kendox5.SearchResultContract Search(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string[] resultProperties, string resumePoint, string customSecurityToken) {
            return base.Channel.Search(connectionId, searchDefinition, resultProperties, resumePoint, customSecurityToken);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.SearchResultContract> SearchAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string[] resultProperties, string resumePoint, string customSecurityToken) {
            return base.Channel.SearchAsync(connectionId, searchDefinition, resultProperties, resumePoint, customSecurityToken);
        }
        
        public JalraRex.Kendox5.SearchResultIdsContract SearchIds(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string resumePoint) {
            return base.Channel.SearchIds(connectionId, searchDefinition, resumePoint);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.SearchResultIdsContract> SearchIdsAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string resumePoint) {
            return base.Channel.SearchIdsAsync(connectionId, searchDefinition, resumePoint);
        }
        
        public string[] SearchAutoSuggest(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string inputValue) {
            return base.Channel.SearchAutoSuggest(connectionId, searchDefinition, inputValue);
        }
        
        public System.Threading.Tasks.Task<string[]> SearchAutoSuggestAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string inputValue) {
            return base.Channel.SearchAutoSuggestAsync(connectionId, searchDefinition, inputValue);
        }
        
        public long SearchCount(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition) {
            return base.Channel.SearchCount(connectionId, searchDefinition);
        }
        
        public System.Threading.Tasks.Task<long> SearchCountAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition) {
            return base.Channel.SearchCountAsync(connectionId, searchDefinition);
        }
        
        public string[] SearchProposal(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount) {
            return base.Channel.SearchProposal(connectionId, searchDefinition, propertyTypeId, inputValue, maxCount);
        }
        
        public System.Threading.Tasks.Task<string[]> SearchProposalAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount) {
            return base.Channel.SearchProposalAsync(connectionId, searchDefinition, propertyTypeId, inputValue, maxCount);
        }
        
        public JalraRex.Kendox5.ProposalResultContract[] SearchProposalGlobal(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount, string searchCulture) {
            return base.Channel.SearchProposalGlobal(connectionId, searchDefinition, propertyTypeId, inputValue, maxCount, searchCulture);
        }
        
        public System.Threading.Tasks.Task<JalraRex.Kendox5.ProposalResultContract[]> SearchProposalGlobalAsync(string connectionId, JalraRex.Kendox5.SearchDefinitionContract searchDefinition, string propertyTypeId, string inputValue, int maxCount, string searchCulture) {
            return base.Channel.SearchProposalGlobalAsync(connectionId, searchDefinition, propertyTypeId, inputValue, maxCount, searchCulture);
        }
    }
}
