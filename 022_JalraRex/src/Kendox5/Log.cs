namespace JalraRex.Kendox5 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Log")]
    public interface Log {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/WriteLogEntry", ReplyAction="http://www.kendox.com/InfoShare/Log/WriteLogEntryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Log/WriteLogEntryServiceExceptionFault", Name="" +
            "ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void WriteLogEntry(JalraRex.Kendox5.LogEntryContract entry, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/WriteLogEntry", ReplyAction="http://www.kendox.com/InfoShare/Log/WriteLogEntryResponse")]
        System.Threading.Tasks.Task WriteLogEntryAsync(JalraRex.Kendox5.LogEntryContract entry, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/GetLogEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Log/GetLogEntriesFilteredResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Log/GetLogEntriesFilteredServiceExceptionFaul" +
            "t", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.LogEntryContract[] GetLogEntriesFiltered(string tenant, string logEventTypeEnum, string applicationNameFilter, string subTypeFilter, string fromDate, string toDate, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/GetLogEntriesFiltered", ReplyAction="http://www.kendox.com/InfoShare/Log/GetLogEntriesFilteredResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.LogEntryContract[]> GetLogEntriesFilteredAsync(string tenant, string logEventTypeEnum, string applicationNameFilter, string subTypeFilter, string fromDate, string toDate, int timeZoneOffsetMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/RemoveOldLogEntries", ReplyAction="http://www.kendox.com/InfoShare/Log/RemoveOldLogEntriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Log/RemoveOldLogEntriesServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void RemoveOldLogEntries(string connectionId, string olderThanDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Log/RemoveOldLogEntries", ReplyAction="http://www.kendox.com/InfoShare/Log/RemoveOldLogEntriesResponse")]
        System.Threading.Tasks.Task RemoveOldLogEntriesAsync(string connectionId, string olderThanDate);
    }
}
