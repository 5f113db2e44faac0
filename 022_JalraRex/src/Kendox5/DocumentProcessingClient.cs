namespace JalraRex.Kendox5
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentProcessingClient : System.ServiceModel.ClientBase<JalraRex.Kendox5.DocumentProcessing>, JalraRex.Kendox5.DocumentProcessing
    {

        public DocumentProcessingClient() { }
        public DocumentProcessingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public byte[] CreateFileFromTemplateBytes(string connectionId, ListItemContract[] properties, string templateDocumentId, string[] moduleDocumentIds, string dossierDocumentId)
        {
            return base.Channel.CreateFileFromTemplateBytes(connectionId, properties, templateDocumentId, moduleDocumentIds, dossierDocumentId);
        }


        public System.Threading.Tasks.Task<byte[]> CreateFileFromTemplateBytesAsync(string connectionId, ListItemContract[] properties, string templateDocumentId, string[] moduleDocumentIds, string dossierDocumentId)
        {
            return base.Channel.CreateFileFromTemplateBytesAsync(connectionId, properties, templateDocumentId, moduleDocumentIds, dossierDocumentId);
        }

        public byte[] InsertValuesIntoDocument(string connectionId, byte[] input, string fileExtension, ListItemContract[] values)
        {
            return base.Channel.InsertValuesIntoDocument(connectionId, input, fileExtension, values);
        }


        public System.Threading.Tasks.Task<byte[]> InsertValuesIntoDocumentAsync(string connectionId, byte[] input, string fileExtension, ListItemContract[] values)
        {
            return base.Channel.InsertValuesIntoDocumentAsync(connectionId, input, fileExtension, values);
        }

        public string MergeDocuments(string connectionId, string[] fileIds)
        {
            return base.Channel.MergeDocuments(connectionId, fileIds);
        }


        public System.Threading.Tasks.Task<string> MergeDocumentsAsync(string connectionId, string[] fileIds)
        {
            return base.Channel.MergeDocumentsAsync(connectionId, fileIds);
        }
    }
}
