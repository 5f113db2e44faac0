namespace JalraRex.Kendox5
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WebDataProviderClient : System.ServiceModel.ClientBase<JalraRex.Kendox5.WebDataProvider>, JalraRex.Kendox5.WebDataProvider
    {

        public WebDataProviderClient() { }
        public WebDataProviderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public WDP_ProcessDataInitContract ProcessDataInit(string connectionId, WDP_ProcessDataInitContract processDataInit)
        {
            return base.Channel.ProcessDataInit(connectionId, processDataInit);
        }


        public System.Threading.Tasks.Task<WDP_ProcessDataInitContract> ProcessDataInitAsync(string connectionId, WDP_ProcessDataInitContract processDataInit)
        {
            return base.Channel.ProcessDataInitAsync(connectionId, processDataInit);
        }

        public WDP_ProcessDataInitContract ProcessDataAutoComplete(string connectionId, WDP_ProcessDataInitContract processDataInit)
        {
            return base.Channel.ProcessDataAutoComplete(connectionId, processDataInit);
        }


        public System.Threading.Tasks.Task<WDP_ProcessDataInitContract> ProcessDataAutoCompleteAsync(string connectionId, WDP_ProcessDataInitContract processDataInit)
        {
            return base.Channel.ProcessDataAutoCompleteAsync(connectionId, processDataInit);
        }

        public WDP_ProcessDataValidateContract ProcessDataValidate(string connectionId, WDP_ProcessDataValidateContract processDataValidate)
        {
            return base.Channel.ProcessDataValidate(connectionId, processDataValidate);
        }


        public System.Threading.Tasks.Task<WDP_ProcessDataValidateContract> ProcessDataValidateAsync(string connectionId, WDP_ProcessDataValidateContract processDataValidate)
        {
            return base.Channel.ProcessDataValidateAsync(connectionId, processDataValidate);
        }

        public WDP_ProcessDataGetExternalListContract ProcessDataGetExternalList(string connectionId, WDP_ProcessDataGetExternalListContract processDataGetExternalList)
        {
            return base.Channel.ProcessDataGetExternalList(connectionId, processDataGetExternalList);
        }


        public System.Threading.Tasks.Task<WDP_ProcessDataGetExternalListContract> ProcessDataGetExternalListAsync(string connectionId, WDP_ProcessDataGetExternalListContract processDataGetExternalList)
        {
            return base.Channel.ProcessDataGetExternalListAsync(connectionId, processDataGetExternalList);
        }

        public WDP_ProcessDataDocumentArchivedContract ProcessDataDocumentArchived(string connectionId, WDP_ProcessDataDocumentArchivedContract processDataDocumentArchived)
        {
            return base.Channel.ProcessDataDocumentArchived(connectionId, processDataDocumentArchived);
        }


        public System.Threading.Tasks.Task<WDP_ProcessDataDocumentArchivedContract> ProcessDataDocumentArchivedAsync(string connectionId, WDP_ProcessDataDocumentArchivedContract processDataDocumentArchived)
        {
            return base.Channel.ProcessDataDocumentArchivedAsync(connectionId, processDataDocumentArchived);
        }
    }
}
