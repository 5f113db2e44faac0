namespace JalraRex.Kendox5
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InvoiceClient : System.ServiceModel.ClientBase<JalraRex.Kendox5.Invoice>, JalraRex.Kendox5.Invoice
    {

        public InvoiceClient() { }
        public InvoiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public DataTableContract[] ExecuteInvoicePluginCommand(string connectionId, string pluginName, string processId, string commandName, DataTableContract[] options)
        {
            return base.Channel.ExecuteInvoicePluginCommand(connectionId, pluginName, processId, commandName, options);
        }


        public System.Threading.Tasks.Task<DataTableContract[]> ExecuteInvoicePluginCommandAsync(string connectionId, string pluginName, string processId, string commandName, DataTableContract[] options)
        {
            return base.Channel.ExecuteInvoicePluginCommandAsync(connectionId, pluginName, processId, commandName, options);
        }
    }
}
