namespace JalraRex.Kendox5 {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.Invoice")]
    public interface Invoice {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Invoice/ExecuteInvoicePluginCommand", ReplyAction="http://www.kendox.com/InfoShare/Invoice/ExecuteInvoicePluginCommandResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JalraRex.Kendox5.ServiceException), Action="http://www.kendox.com/InfoShare/Invoice/ExecuteInvoicePluginCommandServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        JalraRex.Kendox5.DataTableContract[] ExecuteInvoicePluginCommand(string connectionId, string pluginName, string processId, string commandName, JalraRex.Kendox5.DataTableContract[] options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/Invoice/ExecuteInvoicePluginCommand", ReplyAction="http://www.kendox.com/InfoShare/Invoice/ExecuteInvoicePluginCommandResponse")]
        System.Threading.Tasks.Task<JalraRex.Kendox5.DataTableContract[]> ExecuteInvoicePluginCommandAsync(string connectionId, string pluginName, string processId, string commandName, JalraRex.Kendox5.DataTableContract[] options);
    }
}
