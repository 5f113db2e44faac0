namespace JalraRex.Kendox5
{
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.DocumentProcessing")]
    public interface DocumentProcessing
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/CreateFileFromTemplateBytes", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/CreateFileFromTemplateBytesResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/DocumentProcessing/CreateFileFromTemplateBytesServiceExcep" +
            "tionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        byte[] CreateFileFromTemplateBytes(string connectionId, ListItemContract[] properties, string templateDocumentId, string[] moduleDocumentIds, string dossierDocumentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/CreateFileFromTemplateBytes", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/CreateFileFromTemplateBytesResponse" +
            "")]
        System.Threading.Tasks.Task<byte[]> CreateFileFromTemplateBytesAsync(string connectionId, ListItemContract[] properties, string templateDocumentId, string[] moduleDocumentIds, string dossierDocumentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/InsertValuesIntoDocument", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/InsertValuesIntoDocumentResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/DocumentProcessing/InsertValuesIntoDocumentServiceExce" +
            "ptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        byte[] InsertValuesIntoDocument(string connectionId, byte[] input, string fileExtension, ListItemContract[] values);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/InsertValuesIntoDocument", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/InsertValuesIntoDocumentResponse" +
            "")]
        System.Threading.Tasks.Task<byte[]> InsertValuesIntoDocumentAsync(string connectionId, byte[] input, string fileExtension, ListItemContract[] values);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/MergeDocuments", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/MergeDocumentsResponse" +
            "")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/DocumentProcessing/MergeDocumentsServiceExceptionFa" +
            "ult", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        string MergeDocuments(string connectionId, string[] fileIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/DocumentProcessing/MergeDocuments", ReplyAction="http://www.kendox.com/InfoShare/DocumentProcessing/MergeDocumentsResponse" +
            "")]
        System.Threading.Tasks.Task<string> MergeDocumentsAsync(string connectionId, string[] fileIds);
    }
}
