namespace JalraRex.Kendox5 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Audit")]
    public interface Audit {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditLogonEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditLogonEntriesFilteredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/GetAuditLogonEntriesFilteredServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        AuditLogonContract[] GetAuditLogonEntriesFiltered(string connectionId, string userId, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditLogonEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditLogonEntriesFilteredResponse")]
        System.Threading.Tasks.Task<AuditLogonContract[]> GetAuditLogonEntriesFilteredAsync(string connectionId, string userId, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditAdministrationEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditAdministrationEntriesFilteredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/GetAuditAdministrationEntriesFilteredServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        AuditAdministrationContract[] GetAuditAdministrationEntriesFiltered(string connectionId, string userId, string methodName, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditAdministrationEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditAdministrationEntriesFilteredResponse")]
        System.Threading.Tasks.Task<AuditAdministrationContract[]> GetAuditAdministrationEntriesFilteredAsync(string connectionId, string userId, string methodName, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentEntriesFilteredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentEntriesFilteredServiceE" +
            "xceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        AuditDocumentContract[] GetAuditDocumentEntriesFiltered(string connectionId, string documentId, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentEntriesFilteredResponse")]
        System.Threading.Tasks.Task<AuditDocumentContract[]> GetAuditDocumentEntriesFilteredAsync(string connectionId, string documentId, string fromDate, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentPropertyEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentPropertyEntriesFilteredResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentPropertyEntriesFiltered" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        AuditDocumentPropertyContract[] GetAuditDocumentPropertyEntriesFiltered(string connectionId, long auditDocumentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentPropertyEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Audit/GetAuditDocumentPropertyEntriesFilteredResponse" +
            "")]
        System.Threading.Tasks.Task<AuditDocumentPropertyContract[]> GetAuditDocumentPropertyEntriesFilteredAsync(string connectionId, long auditDocumentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditAdministrationEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditAdministrationEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditAdministrationEntriesServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteAuditAdministrationEntries(string connectionId, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditAdministrationEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditAdministrationEntriesResponse")]
        System.Threading.Tasks.Task DeleteAuditAdministrationEntriesAsync(string connectionId, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditLogonEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditLogonEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditLogonEntriesServiceExcept" +
            "ionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteAuditLogonEntries(string connectionId, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditLogonEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditLogonEntriesResponse")]
        System.Threading.Tasks.Task DeleteAuditLogonEntriesAsync(string connectionId, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditDocumentEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditDocumentEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditDocumentEntriesServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void DeleteAuditDocumentEntries(string connectionId, string toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Audit/DeleteAuditDocumentEntries", ReplyAction="http://www.kendox.com/InfoShare/Audit/DeleteAuditDocumentEntriesResponse")]
        System.Threading.Tasks.Task DeleteAuditDocumentEntriesAsync(string connectionId, string toDate);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Authentication")]
    public interface Authentication {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/Logon", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/LogonServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        LogonResultContract Logon(string tenantName, string userName, string passwordHashed, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/Logon", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonResponse")]
        System.Threading.Tasks.Task<LogonResultContract> LogonAsync(string tenantName, string userName, string passwordHashed, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithNewPassword", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithNewPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/LogonWithNewPasswordServiceEx" +
            "ceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        LogonResultContract LogonWithNewPassword(string tenantName, string userName, string passwordHashed, string newPassword, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithNewPassword", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithNewPasswordResponse")]
        System.Threading.Tasks.Task<LogonResultContract> LogonWithNewPasswordAsync(string tenantName, string userName, string passwordHashed, string newPassword, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithSingleSignOn", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithSingleSignOnResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/LogonWithSingleSignOnService" +
            "ExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        LogonResultContract LogonWithSingleSignOn(string tenantName, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithSingleSignOn", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithSingleSignOnResponse")]
        System.Threading.Tasks.Task<LogonResultContract> LogonWithSingleSignOnAsync(string tenantName, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/Logoff", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogoffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/LogoffServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        void Logoff(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/Logoff", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogoffResponse")]
        System.Threading.Tasks.Task LogoffAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/KeepAlive", ReplyAction="http://www.kendox.com/InfoShare/Authentication/KeepAliveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/KeepAliveServiceExceptionFaul" +
            "t", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        bool KeepAlive(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/KeepAlive", ReplyAction="http://www.kendox.com/InfoShare/Authentication/KeepAliveResponse")]
        System.Threading.Tasks.Task<bool> KeepAliveAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithToken", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithTokenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/LogonWithTokenServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        LogonResultContract LogonWithToken(string tenantName, string token, string tokenType, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/LogonWithToken", ReplyAction="http://www.kendox.com/InfoShare/Authentication/LogonWithTokenResponse")]
        System.Threading.Tasks.Task<LogonResultContract> LogonWithTokenAsync(string tenantName, string token, string tokenType, string clientId, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/SendConnectionVerificationCode", ReplyAction="http://www.kendox.com/InfoShare/Authentication/SendConnectionVerificationCodeRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/SendConnectionVerificationCode" +
            "ServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        void SendConnectionVerificationCode(string connectionId, string twoWayAuthenticationType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/SendConnectionVerificationCode", ReplyAction="http://www.kendox.com/InfoShare/Authentication/SendConnectionVerificationCodeRespons" +
            "e")]
        System.Threading.Tasks.Task SendConnectionVerificationCodeAsync(string connectionId, string twoWayAuthenticationType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/SetConnectionVerificationCode", ReplyAction="http://www.kendox.com/InfoShare/Authentication/SetConnectionVerificationCodeResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/SetConnectionVerificationCodeS" +
            "erviceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        void SetConnectionVerificationCode(string connectionId, string verificationCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/SetConnectionVerificationCode", ReplyAction="http://www.kendox.com/InfoShare/Authentication/SetConnectionVerificationCodeResponse" +
            "")]
        System.Threading.Tasks.Task SetConnectionVerificationCodeAsync(string connectionId, string verificationCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/ResetUserPassword", ReplyAction="http://www.kendox.com/InfoShare/Authentication/ResetUserPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/ResetUserPasswordServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        bool ResetUserPassword(string tenantName, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/ResetUserPassword", ReplyAction="http://www.kendox.com/InfoShare/Authentication/ResetUserPasswordResponse")]
        System.Threading.Tasks.Task<bool> ResetUserPasswordAsync(string tenantName, string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/GetLastConnectionDate", ReplyAction="http://www.kendox.com/InfoShare/Authentication/GetLastConnectionDateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/Authentication/GetLastConnectionDateServic" +
            "eExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        LastConnectionDateContract GetLastConnectionDate(string tenantName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Authentication/GetLastConnectionDate", ReplyAction="http://www.kendox.com/InfoShare/Authentication/GetLastConnectionDateResponse")]
        System.Threading.Tasks.Task<LastConnectionDateContract> GetLastConnectionDateAsync(string tenantName);
    }
}
