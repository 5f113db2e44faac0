namespace JalraRex.Kendox5 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Common")]
    public interface Common {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetInfoStores", ReplyAction="http://www.kendox.com/InfoShare/Common/GetInfoStoresResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetInfoStoresServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.InfoStoreContract[] GetInfoStores(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetInfoStores", ReplyAction="http://www.kendox.com/InfoShare/Common/GetInfoStoresResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.InfoStoreContract[]> GetInfoStoresAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSchemaStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetSchemaStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.SchemaStoreContract GetSchemaStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSchemaStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SchemaStoreContract> GetSchemaStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.UserStoreContract GetUserStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.UserStoreContract> GetUserStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSecurityStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSecurityStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetSecurityStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.SecurityStoreContract GetSecurityStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSecurityStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSecurityStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SecurityStoreContract> GetSecurityStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetBlobStoreProviders", ReplyAction="http://www.kendox.com/InfoShare/Common/GetBlobStoreProvidersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetBlobStoreProvidersServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.BlobStoreProviderContract[] GetBlobStoreProviders(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetBlobStoreProviders", ReplyAction="http://www.kendox.com/InfoShare/Common/GetBlobStoreProvidersResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.BlobStoreProviderContract[]> GetBlobStoreProvidersAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateUser", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateUserServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateUser(string connectionId, JalraRex.Kendox5.UserContract user, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateUser", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateUserResponse")]
        System.Threading.Tasks.Task<string> CreateUserAsync(string connectionId, JalraRex.Kendox5.UserContract user, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateUser", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateUserServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateUser(string connectionId, JalraRex.Kendox5.UserContract user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateUser", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateUserResponse")]
        System.Threading.Tasks.Task UpdateUserAsync(string connectionId, JalraRex.Kendox5.UserContract user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateGroupServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateGroup(string connectionId, JalraRex.Kendox5.GroupContract group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateGroupResponse")]
        System.Threading.Tasks.Task<string> CreateGroupAsync(string connectionId, JalraRex.Kendox5.GroupContract group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateGroupServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateGroup(string connectionId, JalraRex.Kendox5.GroupContract group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGroupResponse")]
        System.Threading.Tasks.Task UpdateGroupAsync(string connectionId, JalraRex.Kendox5.GroupContract group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteGroupServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteGroup(string connectionId, string groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteGroup", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteGroupResponse")]
        System.Threading.Tasks.Task DeleteGroupAsync(string connectionId, string groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePasswordConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePasswordConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdatePasswordConfigurationServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdatePasswordConfiguration(string connectionId, JalraRex.Kendox5.PasswordConfigurationContract passwordConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePasswordConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePasswordConfigurationResponse")]
        System.Threading.Tasks.Task UpdatePasswordConfigurationAsync(string connectionId, JalraRex.Kendox5.PasswordConfigurationContract passwordConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserPassword", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetUserPasswordServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetUserPassword(string connectionId, string userId, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserPassword", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserPasswordResponse")]
        System.Threading.Tasks.Task SetUserPasswordAsync(string connectionId, string userId, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetPassword", ReplyAction="http://www.kendox.com/InfoShare/Common/SetPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetPasswordServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetPassword(string connectionId, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetPassword", ReplyAction="http://www.kendox.com/InfoShare/Common/SetPasswordResponse")]
        System.Threading.Tasks.Task SetPasswordAsync(string connectionId, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateProtectionDomainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateProtectionDomainServiceExceptionFau" +
            "lt", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateProtectionDomain(string connectionId, JalraRex.Kendox5.ProtectionDomainContract protectionDomain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateProtectionDomainResponse")]
        System.Threading.Tasks.Task<string> CreateProtectionDomainAsync(string connectionId, JalraRex.Kendox5.ProtectionDomainContract protectionDomain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteProtectionDomainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteProtectionDomainServiceExceptionFau" +
            "lt", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteProtectionDomain(string connectionId, string protectionDomainId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteProtectionDomainResponse")]
        System.Threading.Tasks.Task DeleteProtectionDomainAsync(string connectionId, string protectionDomainId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProtectionDomainResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateProtectionDomainServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateProtectionDomain(string connectionId, JalraRex.Kendox5.ProtectionDomainContract protectionDomain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProtectionDomain", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProtectionDomainResponse")]
        System.Threading.Tasks.Task UpdateProtectionDomainAsync(string connectionId, JalraRex.Kendox5.ProtectionDomainContract protectionDomain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateRole", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateRoleServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateRole(string connectionId, JalraRex.Kendox5.RoleContract role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateRole", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateRoleResponse")]
        System.Threading.Tasks.Task<string> CreateRoleAsync(string connectionId, JalraRex.Kendox5.RoleContract role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateRole", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateRoleServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateRole(string connectionId, JalraRex.Kendox5.RoleContract role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateRole", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateRoleResponse")]
        System.Threading.Tasks.Task UpdateRoleAsync(string connectionId, JalraRex.Kendox5.RoleContract role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateInfoStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateInfoStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateInfoStore(string connectionId, JalraRex.Kendox5.InfoStoreContract infoStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateInfoStoreResponse")]
        System.Threading.Tasks.Task<string> CreateInfoStoreAsync(string connectionId, JalraRex.Kendox5.InfoStoreContract infoStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteInfoStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteInfoStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteInfoStore(string connectionId, string infoStoreId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteInfoStoreResponse")]
        System.Threading.Tasks.Task DeleteInfoStoreAsync(string connectionId, string infoStoreId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateInfoStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateInfoStoreServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateInfoStore(string connectionId, JalraRex.Kendox5.InfoStoreContract infoStore, bool doNotAttachBlobStoreProvider);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateInfoStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateInfoStoreResponse")]
        System.Threading.Tasks.Task UpdateInfoStoreAsync(string connectionId, JalraRex.Kendox5.InfoStoreContract infoStore, bool doNotAttachBlobStoreProvider);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeCategoryServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreatePropertyTypeCategory(string connectionId, JalraRex.Kendox5.PropertyTypeCategoryContract propertyTypeCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeCategoryResponse")]
        System.Threading.Tasks.Task<string> CreatePropertyTypeCategoryAsync(string connectionId, JalraRex.Kendox5.PropertyTypeCategoryContract propertyTypeCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyTypeCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeletePropertyTypeCategoryServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeletePropertyTypeCategory(string connectionId, string propertyTypeCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyTypeCategoryResponse")]
        System.Threading.Tasks.Task DeletePropertyTypeCategoryAsync(string connectionId, string propertyTypeCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeCategoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeCategoryServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdatePropertyTypeCategory(string connectionId, JalraRex.Kendox5.PropertyTypeCategoryContract propertyTypeCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeCategory", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeCategoryResponse")]
        System.Threading.Tasks.Task UpdatePropertyTypeCategoryAsync(string connectionId, JalraRex.Kendox5.PropertyTypeCategoryContract propertyTypeCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyType", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeServiceExceptionFau" +
            "lt", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreatePropertyType(string connectionId, JalraRex.Kendox5.PropertyTypeContract propertyType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyType", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyTypeResponse")]
        System.Threading.Tasks.Task<string> CreatePropertyTypeAsync(string connectionId, JalraRex.Kendox5.PropertyTypeContract propertyType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyType", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdatePropertyType(string connectionId, JalraRex.Kendox5.PropertyTypeContract propertyType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyType", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyTypeResponse")]
        System.Threading.Tasks.Task UpdatePropertyTypeAsync(string connectionId, JalraRex.Kendox5.PropertyTypeContract propertyType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyPageTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreatePropertyPageTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreatePropertyPageTemplate(string connectionId, JalraRex.Kendox5.PropertyPageTemplateContract propertyPageTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyPageTemplateResponse")]
        System.Threading.Tasks.Task<string> CreatePropertyPageTemplateAsync(string connectionId, JalraRex.Kendox5.PropertyPageTemplateContract propertyPageTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyPageTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeletePropertyPageTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeletePropertyPageTemplate(string connectionId, string propertyPageTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyPageTemplateResponse")]
        System.Threading.Tasks.Task DeletePropertyPageTemplateAsync(string connectionId, string propertyPageTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyPageTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyPageTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdatePropertyPageTemplate(string connectionId, JalraRex.Kendox5.PropertyPageTemplateContract propertyPageTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyPageTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyPageTemplateResponse")]
        System.Threading.Tasks.Task UpdatePropertyPageTemplateAsync(string connectionId, JalraRex.Kendox5.PropertyPageTemplateContract propertyPageTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateImportTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateImportTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateImportTemplate(string connectionId, JalraRex.Kendox5.ImportTemplateContract importTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateImportTemplateResponse")]
        System.Threading.Tasks.Task<string> CreateImportTemplateAsync(string connectionId, JalraRex.Kendox5.ImportTemplateContract importTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteImportTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteImportTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteImportTemplate(string connectionId, string importTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteImportTemplateResponse")]
        System.Threading.Tasks.Task DeleteImportTemplateAsync(string connectionId, string importTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateImportTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateImportTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateImportTemplate(string connectionId, JalraRex.Kendox5.ImportTemplateContract importTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateImportTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateImportTemplateResponse")]
        System.Threading.Tasks.Task UpdateImportTemplateAsync(string connectionId, JalraRex.Kendox5.ImportTemplateContract importTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateSigningProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateSigningProfileServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateSigningProfile(string connectionId, JalraRex.Kendox5.SigningProfileContract signingProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateSigningProfileResponse")]
        System.Threading.Tasks.Task<string> CreateSigningProfileAsync(string connectionId, JalraRex.Kendox5.SigningProfileContract signingProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteSigningProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteSigningProfileServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteSigningProfile(string connectionId, string signingProfileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteSigningProfileResponse")]
        System.Threading.Tasks.Task DeleteSigningProfileAsync(string connectionId, string signingProfileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSigningProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateSigningProfileServiceExceptionF" +
            "ault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateSigningProfile(string connectionId, JalraRex.Kendox5.SigningProfileContract signingProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSigningProfile", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSigningProfileResponse")]
        System.Threading.Tasks.Task UpdateSigningProfileAsync(string connectionId, JalraRex.Kendox5.SigningProfileContract signingProfile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLanguageCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateLanguageCodeServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateLanguageCode(string connectionId, JalraRex.Kendox5.LanguageCodeContract languageCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLanguageCodeResponse")]
        System.Threading.Tasks.Task<string> CreateLanguageCodeAsync(string connectionId, JalraRex.Kendox5.LanguageCodeContract languageCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLanguageCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateLanguageCodeServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateLanguageCode(string connectionId, JalraRex.Kendox5.LanguageCodeContract languageCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLanguageCodeResponse")]
        System.Threading.Tasks.Task UpdateLanguageCodeAsync(string connectionId, JalraRex.Kendox5.LanguageCodeContract languageCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLanguageCodeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteLanguageCodeServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteLanguageCode(string connectionId, string languageCodeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLanguageCode", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLanguageCodeResponse")]
        System.Threading.Tasks.Task DeleteLanguageCodeAsync(string connectionId, string languageCodeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateLifeCycleState(string connectionId, JalraRex.Kendox5.LifeCycleStateContract lifeCycleState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStateResponse")]
        System.Threading.Tasks.Task<string> CreateLifeCycleStateAsync(string connectionId, JalraRex.Kendox5.LifeCycleStateContract lifeCycleState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateLifeCycleState(string connectionId, JalraRex.Kendox5.LifeCycleStateContract lifeCycleState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStateResponse")]
        System.Threading.Tasks.Task UpdateLifeCycleStateAsync(string connectionId, JalraRex.Kendox5.LifeCycleStateContract lifeCycleState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteLifeCycleState(string connectionId, string lifeCycleStateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleState", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStateResponse")]
        System.Threading.Tasks.Task DeleteLifeCycleStateAsync(string connectionId, string lifeCycleStateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStartServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateLifeCycleStart(string connectionId, JalraRex.Kendox5.LifeCycleStartContract lifeCycleStart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateLifeCycleStartResponse")]
        System.Threading.Tasks.Task<string> CreateLifeCycleStartAsync(string connectionId, JalraRex.Kendox5.LifeCycleStartContract lifeCycleStart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStartServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateLifeCycleStart(string connectionId, JalraRex.Kendox5.LifeCycleStartContract lifeCycleStart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateLifeCycleStartResponse")]
        System.Threading.Tasks.Task UpdateLifeCycleStartAsync(string connectionId, JalraRex.Kendox5.LifeCycleStartContract lifeCycleStart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStartServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteLifeCycleStart(string connectionId, string lifeCycleStartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStart", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteLifeCycleStartResponse")]
        System.Threading.Tasks.Task DeleteLifeCycleStartAsync(string connectionId, string lifeCycleStartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetFolderSystems", ReplyAction="http://www.kendox.com/InfoShare/Common/GetFolderSystemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetFolderSystemsServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.FolderSystemContract[] GetFolderSystems(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetFolderSystems", ReplyAction="http://www.kendox.com/InfoShare/Common/GetFolderSystemsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.FolderSystemContract[]> GetFolderSystemsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateFolderSystemServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateFolderSystem(string connectionId, JalraRex.Kendox5.FolderSystemContract folderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateFolderSystemResponse")]
        System.Threading.Tasks.Task<string> CreateFolderSystemAsync(string connectionId, JalraRex.Kendox5.FolderSystemContract folderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateFolderSystemServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateFolderSystem(string connectionId, JalraRex.Kendox5.FolderSystemContract folderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateFolderSystemResponse")]
        System.Threading.Tasks.Task UpdateFolderSystemAsync(string connectionId, JalraRex.Kendox5.FolderSystemContract folderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteFolderSystemServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteFolderSystem(string connectionId, string folderSystemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteFolderSystemResponse")]
        System.Threading.Tasks.Task DeleteFolderSystemAsync(string connectionId, string folderSystemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSMTPSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSMTPSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetSMTPSettingsServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.SMTPSettingsContract GetSMTPSettings(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSMTPSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSMTPSettingsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SMTPSettingsContract> GetSMTPSettingsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSMTPSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSMTPSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateSMTPSettingsServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateSMTPSettings(string connectionId, JalraRex.Kendox5.SMTPSettingsContract smtpSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSMTPSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSMTPSettingsResponse")]
        System.Threading.Tasks.Task UpdateSMTPSettingsAsync(string connectionId, JalraRex.Kendox5.SMTPSettingsContract smtpSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateMailTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateMailTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateMailTemplate(string connectionId, JalraRex.Kendox5.MailTemplateContract mailTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateMailTemplateResponse")]
        System.Threading.Tasks.Task<string> CreateMailTemplateAsync(string connectionId, JalraRex.Kendox5.MailTemplateContract mailTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteMailTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteMailTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteMailTemplate(string connectionId, string mailTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteMailTemplateResponse")]
        System.Threading.Tasks.Task DeleteMailTemplateAsync(string connectionId, string mailTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateMailTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateMailTemplateServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateMailTemplate(string connectionId, JalraRex.Kendox5.MailTemplateContract mailTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateMailTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateMailTemplateResponse")]
        System.Threading.Tasks.Task UpdateMailTemplateAsync(string connectionId, JalraRex.Kendox5.MailTemplateContract mailTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SendMail", ReplyAction="http://www.kendox.com/InfoShare/Common/SendMailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SendMailServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SendMail(string connectionId, JalraRex.Kendox5.SendMailParameterContract sendMailParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SendMail", ReplyAction="http://www.kendox.com/InfoShare/Common/SendMailResponse")]
        System.Threading.Tasks.Task SendMailAsync(string connectionId, JalraRex.Kendox5.SendMailParameterContract sendMailParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateAbonnementMailTemplateId", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateAbonnementMailTemplateIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateAbonnementMailTemplateIdServ" +
            "iceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateAbonnementMailTemplateId(string connectionId, string mailTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateAbonnementMailTemplateId", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateAbonnementMailTemplateIdResponse")]
        System.Threading.Tasks.Task UpdateAbonnementMailTemplateIdAsync(string connectionId, string mailTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProcessSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProcessSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateProcessSettingsServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateProcessSettings(string connectionId, JalraRex.Kendox5.ProcessSettingsContract processSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProcessSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProcessSettingsResponse")]
        System.Threading.Tasks.Task UpdateProcessSettingsAsync(string connectionId, JalraRex.Kendox5.ProcessSettingsContract processSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalImportSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGlobalImportSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalImportSettingsServi" +
            "ceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateGlobalImportSettings(string connectionId, JalraRex.Kendox5.GlobalImportSettingsContract globalImportSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalImportSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGlobalImportSettingsResponse")]
        System.Threading.Tasks.Task UpdateGlobalImportSettingsAsync(string connectionId, JalraRex.Kendox5.GlobalImportSettingsContract globalImportSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetGlobalSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetGlobalSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetGlobalSettingsServiceExceptio" +
            "nFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.GlobalSettingsContract GetGlobalSettings(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetGlobalSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetGlobalSettingsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.GlobalSettingsContract> GetGlobalSettingsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGlobalSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalSettingsServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateGlobalSettings(string connectionId, JalraRex.Kendox5.GlobalSettingsContract globalSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateGlobalSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateGlobalSettingsResponse")]
        System.Threading.Tasks.Task UpdateGlobalSettingsAsync(string connectionId, JalraRex.Kendox5.GlobalSettingsContract globalSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSearchSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSearchSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateSearchSettingsServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateSearchSettings(string connectionId, JalraRex.Kendox5.SearchSettingsContract searchSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSearchSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSearchSettingsResponse")]
        System.Threading.Tasks.Task UpdateSearchSettingsAsync(string connectionId, JalraRex.Kendox5.SearchSettingsContract searchSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetRemoteFolderSystems", ReplyAction="http://www.kendox.com/InfoShare/Common/GetRemoteFolderSystemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetRemoteFolderSystemsServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.RemoteFolderSystemContract[] GetRemoteFolderSystems(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetRemoteFolderSystems", ReplyAction="http://www.kendox.com/InfoShare/Common/GetRemoteFolderSystemsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.RemoteFolderSystemContract[]> GetRemoteFolderSystemsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateRemoteFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateRemoteFolderSystemServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateRemoteFolderSystem(string connectionId, JalraRex.Kendox5.RemoteFolderSystemContract remoteFolderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateRemoteFolderSystemResponse")]
        System.Threading.Tasks.Task<string> CreateRemoteFolderSystemAsync(string connectionId, JalraRex.Kendox5.RemoteFolderSystemContract remoteFolderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateRemoteFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateRemoteFolderSystemServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateRemoteFolderSystem(string connectionId, JalraRex.Kendox5.RemoteFolderSystemContract remoteFolderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateRemoteFolderSystemResponse")]
        System.Threading.Tasks.Task UpdateRemoteFolderSystemAsync(string connectionId, JalraRex.Kendox5.RemoteFolderSystemContract remoteFolderSystem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteRemoteFolderSystemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteRemoteFolderSystemServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteRemoteFolderSystem(string connectionId, string remoteFolderSystemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteRemoteFolderSystem", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteRemoteFolderSystemResponse")]
        System.Threading.Tasks.Task DeleteRemoteFolderSystemAsync(string connectionId, string remoteFolderSystemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyFillerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreatePropertyFillerServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreatePropertyFiller(string connectionId, JalraRex.Kendox5.PropertyFillerContract propertyFiller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreatePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/CreatePropertyFillerResponse")]
        System.Threading.Tasks.Task<string> CreatePropertyFillerAsync(string connectionId, JalraRex.Kendox5.PropertyFillerContract propertyFiller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyFillerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyFillerServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdatePropertyFiller(string connectionId, JalraRex.Kendox5.PropertyFillerContract propertyFiller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdatePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdatePropertyFillerResponse")]
        System.Threading.Tasks.Task UpdatePropertyFillerAsync(string connectionId, JalraRex.Kendox5.PropertyFillerContract propertyFiller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyFillerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeletePropertyFillerServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeletePropertyFiller(string connectionId, string propertyFillerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeletePropertyFiller", ReplyAction="http://www.kendox.com/InfoShare/Common/DeletePropertyFillerResponse")]
        System.Threading.Tasks.Task DeletePropertyFillerAsync(string connectionId, string propertyFillerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteProcessTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteProcessTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteProcessTemplate(string connectionId, string processTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteProcessTemplateResponse")]
        System.Threading.Tasks.Task DeleteProcessTemplateAsync(string connectionId, string processTemplateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateProcessTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateProcessTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateProcessTemplate(string connectionId, JalraRex.Kendox5.ProcessTemplateContract processTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateProcessTemplateResponse")]
        System.Threading.Tasks.Task<string> CreateProcessTemplateAsync(string connectionId, JalraRex.Kendox5.ProcessTemplateContract processTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProcessTemplateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateProcessTemplateServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateProcessTemplate(string connectionId, JalraRex.Kendox5.ProcessTemplateContract processTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateProcessTemplate", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateProcessTemplateResponse")]
        System.Threading.Tasks.Task UpdateProcessTemplateAsync(string connectionId, JalraRex.Kendox5.ProcessTemplateContract processTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserLogItemsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserLogItemsCountServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        int GetUserLogItemsCount(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserLogItemsCount", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserLogItemsCountResponse")]
        System.Threading.Tasks.Task<int> GetUserLogItemsCountAsync(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserLogEntries", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserLogEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserLogEntriesServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.UserLogEntryContract[] GetUserLogEntries(string connectionId, string userId, int startIndex, int endIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserLogEntries", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserLogEntriesResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.UserLogEntryContract[]> GetUserLogEntriesAsync(string connectionId, string userId, int startIndex, int endIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserSettingsServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.UserSettingsContract GetUserSettings(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserSettingsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.UserSettingsContract> GetUserSettingsAsync(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateUserSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateUserSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateUserSettingsServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateUserSettings(string connectionId, string userId, JalraRex.Kendox5.UserSettingsContract newUserSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateUserSettings", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateUserSettingsResponse")]
        System.Threading.Tasks.Task UpdateUserSettingsAsync(string connectionId, string userId, JalraRex.Kendox5.UserSettingsContract newUserSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserAdminAccessRights", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserAdminAccessRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserAdminAccessRightsService" +
            "ExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        string[] GetUserAdminAccessRights(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserAdminAccessRights", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserAdminAccessRightsResponse")]
        System.Threading.Tasks.Task<string[]> GetUserAdminAccessRightsAsync(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetCloudSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetCloudSchemaStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetCloudSchemaStoreServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.CloudSchemaStoreContract GetCloudSchemaStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetCloudSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetCloudSchemaStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.CloudSchemaStoreContract> GetCloudSchemaStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteCloudDocumentTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteCloudDocumentTypeServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteCloudDocumentType(string connectionId, string cloudDocumentTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteCloudDocumentTypeResponse")]
        System.Threading.Tasks.Task DeleteCloudDocumentTypeAsync(string connectionId, string cloudDocumentTypeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateCloudDocumentTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateCloudDocumentTypeServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateCloudDocumentType(string connectionId, JalraRex.Kendox5.CloudDocumentTypeContract cloudDocumentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateCloudDocumentTypeResponse")]
        System.Threading.Tasks.Task UpdateCloudDocumentTypeAsync(string connectionId, JalraRex.Kendox5.CloudDocumentTypeContract cloudDocumentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateCloudDocumentTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateCloudDocumentTypeServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateCloudDocumentType(string connectionId, JalraRex.Kendox5.CloudDocumentTypeContract cloudDocumentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateCloudDocumentType", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateCloudDocumentTypeResponse")]
        System.Threading.Tasks.Task<string> CreateCloudDocumentTypeAsync(string connectionId, JalraRex.Kendox5.CloudDocumentTypeContract cloudDocumentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAllTenantNames", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAllTenantNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetAllTenantNamesServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string[] GetAllTenantNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAllTenantNames", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAllTenantNamesResponse")]
        System.Threading.Tasks.Task<string[]> GetAllTenantNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserConfigData", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserConfigDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetUserConfigDataServiceExc" +
            "eptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string GetUserConfigData(string connectionId, string configId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetUserConfigData", ReplyAction="http://www.kendox.com/InfoShare/Common/GetUserConfigDataResponse")]
        System.Threading.Tasks.Task<string> GetUserConfigDataAsync(string connectionId, string configId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserConfigData", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserConfigDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetUserConfigDataServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetUserConfigData(string connectionId, string configId, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserConfigData", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserConfigDataResponse")]
        System.Threading.Tasks.Task SetUserConfigDataAsync(string connectionId, string configId, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSAPSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSAPSchemaStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetSAPSchemaStoreServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.SAPConfigContract GetSAPSchemaStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSAPSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSAPSchemaStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SAPConfigContract> GetSAPSchemaStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSAPSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSAPSchemaStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateSAPSchemaStoreServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateSAPSchemaStore(string connectionId, JalraRex.Kendox5.SAPConfigContract sapSchemaStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSAPSchemaStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSAPSchemaStoreResponse")]
        System.Threading.Tasks.Task UpdateSAPSchemaStoreAsync(string connectionId, JalraRex.Kendox5.SAPConfigContract sapSchemaStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetPasswordHash", ReplyAction="http://www.kendox.com/InfoShare/Common/SetPasswordHashResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetPasswordHashServiceExcepti" +
            "onFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetPasswordHash(string connectionId, string oldPasswordHashed, string newPasswordHashed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetPasswordHash", ReplyAction="http://www.kendox.com/InfoShare/Common/SetPasswordHashResponse")]
        System.Threading.Tasks.Task SetPasswordHashAsync(string connectionId, string oldPasswordHashed, string newPasswordHashed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserPasswordHashed", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserPasswordHashedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetUserPasswordHashedServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetUserPasswordHashed(string connectionId, string userId, string newPasswordHashed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetUserPasswordHashed", ReplyAction="http://www.kendox.com/InfoShare/Common/SetUserPasswordHashedResponse")]
        System.Threading.Tasks.Task SetUserPasswordHashedAsync(string connectionId, string userId, string newPasswordHashed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetPropertyTypeProposal", ReplyAction="http://www.kendox.com/InfoShare/Common/GetPropertyTypeProposalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetPropertyTypeProposalService" +
            "ExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        string[] GetPropertyTypeProposal(string connectionId, string propertyTypeId, string inputValue, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetPropertyTypeProposal", ReplyAction="http://www.kendox.com/InfoShare/Common/GetPropertyTypeProposalResponse")]
        System.Threading.Tasks.Task<string[]> GetPropertyTypeProposalAsync(string connectionId, string propertyTypeId, string inputValue, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSecurityConfigDefinitions", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSecurityConfigDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetSecurityConfigDefinitionsServi" +
            "ceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.SecurityConfigDefinitionContract[] GetSecurityConfigDefinitions(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetSecurityConfigDefinitions", ReplyAction="http://www.kendox.com/InfoShare/Common/GetSecurityConfigDefinitionsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.SecurityConfigDefinitionContract[]> GetSecurityConfigDefinitionsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateSecurityConfigDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/CreateSecurityConfigDefinitio" +
            "nServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        string CreateSecurityConfigDefinition(string connectionId, JalraRex.Kendox5.SecurityConfigDefinitionContract securityConfigDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/CreateSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/CreateSecurityConfigDefinitionResponse")]
        System.Threading.Tasks.Task<string> CreateSecurityConfigDefinitionAsync(string connectionId, JalraRex.Kendox5.SecurityConfigDefinitionContract securityConfigDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSecurityConfigDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateSecurityConfigDefinitio" +
            "nServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void UpdateSecurityConfigDefinition(string connectionId, JalraRex.Kendox5.SecurityConfigDefinitionContract securityConfigDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateSecurityConfigDefinitionResponse")]
        System.Threading.Tasks.Task UpdateSecurityConfigDefinitionAsync(string connectionId, JalraRex.Kendox5.SecurityConfigDefinitionContract securityConfigDefinition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteSecurityConfigDefinitionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteSecurityConfigDefinitio" +
            "nServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteSecurityConfigDefinition(string connectionId, string securityConfigDefinitionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteSecurityConfigDefinition", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteSecurityConfigDefinitionResponse")]
        System.Threading.Tasks.Task DeleteSecurityConfigDefinitionAsync(string connectionId, string securityConfigDefinitionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsGlobal", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsGlobalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsGlobalSe" +
            "rviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.AnnotationSettingsContract GetAnnotationSettingsGlobal(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsGlobal", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsGlobalResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.AnnotationSettingsContract> GetAnnotationSettingsGlobalAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsGlobal", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsGlobalResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsGlobalSer" +
            "viceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetAnnotationSettingsGlobal(string connectionId, JalraRex.Kendox5.AnnotationSettingsContract annotationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsGlobal", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsGlobalResponse")]
        System.Threading.Tasks.Task SetAnnotationSettingsGlobalAsync(string connectionId, JalraRex.Kendox5.AnnotationSettingsContract annotationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsForUser", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsForUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsForUser" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.AnnotationSettingsContract GetAnnotationSettingsForUser(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsForUser", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAnnotationSettingsForUserResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.AnnotationSettingsContract> GetAnnotationSettingsForUserAsync(string connectionId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsForUser", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsForUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsForUser" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void SetAnnotationSettingsForUser(string connectionId, string userId, JalraRex.Kendox5.AnnotationSettingsContract annotationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsForUser", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAnnotationSettingsForUserResponse")]
        System.Threading.Tasks.Task SetAnnotationSettingsForUserAsync(string connectionId, string userId, JalraRex.Kendox5.AnnotationSettingsContract annotationSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteRole", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteRoleServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void DeleteRole(string connectionId, string roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteRole", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteRoleResponse")]
        System.Threading.Tasks.Task DeleteRoleAsync(string connectionId, string roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/ExportConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/ExportConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/ExportConfigurationServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        byte[] ExportConfiguration(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/ExportConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/ExportConfigurationResponse")]
        System.Threading.Tasks.Task<byte[]> ExportConfigurationAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/ImportConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/ImportConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/ImportConfigurationServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void ImportConfiguration(string connectionId, byte[] zipFile, JalraRex.Kendox5.ImportParameterContract importParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/ImportConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/ImportConfigurationResponse")]
        System.Threading.Tasks.Task ImportConfigurationAsync(string connectionId, byte[] zipFile, JalraRex.Kendox5.ImportParameterContract importParameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterConfigur" +
            "ationServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.StatisticCounterConfigurationContract[] GetStatisticCounterConfiguration(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterConfigurationResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.StatisticCounterConfigurationContract[]> GetStatisticCounterConfigurationAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateStatisticCounterConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateStatisticCounterConfigu" +
            "rationServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void UpdateStatisticCounterConfiguration(string connectionId, JalraRex.Kendox5.StatisticCounterConfigurationContract configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateStatisticCounterConfigurationResponse")]
        System.Threading.Tasks.Task UpdateStatisticCounterConfigurationAsync(string connectionId, JalraRex.Kendox5.StatisticCounterConfigurationContract configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterConfi" +
            "gurationServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void DeleteStatisticCounterConfiguration(string connectionId, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterConfigurationResponse")]
        System.Threading.Tasks.Task DeleteStatisticCounterConfigurationAsync(string connectionId, long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounter", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterService" +
            "ExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.StatisticCounterItemContract[] GetStatisticCounter(string connectionId, JalraRex.Kendox5.StatisticCounterFilterContract statisticCounterFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounter", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.StatisticCounterItemContract[]> GetStatisticCounterAsync(string connectionId, JalraRex.Kendox5.StatisticCounterFilterContract statisticCounterFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterItems", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterItemsSer" +
            "viceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void DeleteStatisticCounterItems(string connectionId, JalraRex.Kendox5.StatisticCounterFilterContract statisticCounterFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterItems", ReplyAction="http://www.kendox.com/InfoShare/Common/DeleteStatisticCounterItemsResponse")]
        System.Threading.Tasks.Task DeleteStatisticCounterItemsAsync(string connectionId, JalraRex.Kendox5.StatisticCounterFilterContract statisticCounterFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterDescription", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterDescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterDescr" +
            "iptionServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.StatisticCounterDescriptionContract[] GetStatisticCounterDescription(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetStatisticCounterDescription", ReplyAction="http://www.kendox.com/InfoShare/Common/GetStatisticCounterDescriptionResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.StatisticCounterDescriptionContract[]> GetStatisticCounterDescriptionAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAuditConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAuditConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetAuditConfigurationServi" +
            "ceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.AuditConfigurationContract GetAuditConfiguration(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAuditConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAuditConfigurationResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.AuditConfigurationContract> GetAuditConfigurationAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAuditConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAuditConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/SetAuditConfigurationServi" +
            "ceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        void SetAuditConfiguration(string connectionId, JalraRex.Kendox5.AuditConfigurationContract auditConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/SetAuditConfiguration", ReplyAction="http://www.kendox.com/InfoShare/Common/SetAuditConfigurationResponse")]
        System.Threading.Tasks.Task SetAuditConfigurationAsync(string connectionId, JalraRex.Kendox5.AuditConfigurationContract auditConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetWorkspace", ReplyAction="http://www.kendox.com/InfoShare/Common/GetWorkspaceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetWorkspaceServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.F" +
            "ault")]
        JalraRex.Kendox5.WorkspaceContract GetWorkspace(string connectionId, JalraRex.Kendox5.WorkspacePreloadOptionsContract preLoadOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetWorkspace", ReplyAction="http://www.kendox.com/InfoShare/Common/GetWorkspaceResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.WorkspaceContract> GetWorkspaceAsync(string connectionId, JalraRex.Kendox5.WorkspacePreloadOptionsContract preLoadOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAdvancedProcessStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAdvancedProcessStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetAdvancedProcessStoreS" +
            "erviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.AdvancedProcessStoreContract GetAdvancedProcessStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetAdvancedProcessStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetAdvancedProcessStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.AdvancedProcessStoreContract> GetAdvancedProcessStoreAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateAdvancedProcessStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateAdvancedProcessStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateAdvancedProcessStore" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void UpdateAdvancedProcessStore(string connectionId, JalraRex.Kendox5.AdvancedProcessStoreContract advancedProcessStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateAdvancedProcessStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateAdvancedProcessStoreResponse")]
        System.Threading.Tasks.Task UpdateAdvancedProcessStoreAsync(string connectionId, JalraRex.Kendox5.AdvancedProcessStoreContract advancedProcessStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetWorkspaceSessionCounts", ReplyAction="http://www.kendox.com/InfoShare/Common/GetWorkspaceSessionCountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetWorkspaceSessionCounts" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.WorkspaceSessionCountsContract GetWorkspaceSessionCounts(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetWorkspaceSessionCounts", ReplyAction="http://www.kendox.com/InfoShare/Common/GetWorkspaceSessionCountsResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.WorkspaceSessionCountsContract> GetWorkspaceSessionCountsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateBlobSettingsStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateBlobSettingsStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/UpdateBlobSettingsStoreS" +
            "erviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        void UpdateBlobSettingsStore(string connectionId, JalraRex.Kendox5.BlobSettingsStoreContract blobSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/UpdateBlobSettingsStore", ReplyAction="http://www.kendox.com/InfoShare/Common/UpdateBlobSettingsStoreResponse")]
        System.Threading.Tasks.Task UpdateBlobSettingsStoreAsync(string connectionId, JalraRex.Kendox5.BlobSettingsStoreContract blobSettings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetBlobSettingsStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetBlobSettingsStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Common/GetBlobSettingsStoreSer" +
            "viceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service." +
            "Fault")]
        JalraRex.Kendox5.BlobSettingsStoreContract GetBlobSettingsStore(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Common/GetBlobSettingsStore", ReplyAction="http://www.kendox.com/InfoShare/Common/GetBlobSettingsStoreResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.BlobSettingsStoreContract> GetBlobSettingsStoreAsync(string connectionId);
    }
}
