namespace JalraRex.Kendox5
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.kendox.com/InfoShare", ConfigurationName="Kendox5.File")]
    public interface File
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/MainFileLength", ReplyAction="http://www.kendox.com/InfoShare/File/MainFileLengthResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/MainFileLengthServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        long MainFileLength(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/MainFileLength", ReplyAction="http://www.kendox.com/InfoShare/File/MainFileLengthResponse")]
        System.Threading.Tasks.Task<long> MainFileLengthAsync(string connectionId, string documentId, string versionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadFileBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        byte[] DownloadFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, long from, int count, bool ignoreHashValidation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, long from, int count, bool ignoreHashValidation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/UploadFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/UploadFileBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/UploadFileBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        string UploadFileBytes(string connectionId, string fileId, byte[] bytes, int from);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/UploadFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/UploadFileBytesResponse")]
        System.Threading.Tasks.Task<string> UploadFileBytesAsync(string connectionId, string fileId, byte[] bytes, int from);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadSignatureFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadSignatureFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureFileBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFileBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        byte[] DownloadSignatureFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureFileBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadSignatureFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadSignatureReportFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadSignatureReportFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileBytesServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        byte[] DownloadSignatureReportFileBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadSignatureReportFileBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadSignatureReportFileBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string contentProtectionId, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileConverted", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileConvertedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadFileConvertedServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadFileConverted(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileConverted", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileConvertedResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadFileConvertedAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileConvertedBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileConvertedBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadFileConvertedBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        byte[] DownloadFileConvertedBytes(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadFileConvertedBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadFileConvertedBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadFileConvertedBytesAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, ConvertingOptionsContract convertingOptions, int from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnailBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadThumbnailBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        byte[] DownloadThumbnailBytes(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnailBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadThumbnailBytesAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnail", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadThumbnailServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadThumbnail(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnail", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadThumbnailAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnails", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadThumbnailsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream[] DownloadThumbnails(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumberFrom, int pageNumberTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadThumbnails", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadThumbnailsResponse")]
        System.Threading.Tasks.Task<System.IO.Stream[]> DownloadThumbnailsAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumberFrom, int pageNumberTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetThumbnailCount", ReplyAction="http://www.kendox.com/InfoShare/File/GetThumbnailCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetThumbnailCountServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        int GetThumbnailCount(string connectionId, string documentId, string documentDataId, string renditionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetThumbnailCount", ReplyAction="http://www.kendox.com/InfoShare/File/GetThumbnailCountResponse")]
        System.Threading.Tasks.Task<int> GetThumbnailCountAsync(string connectionId, string documentId, string documentDataId, string renditionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/ReleaseFile", ReplyAction="http://www.kendox.com/InfoShare/File/ReleaseFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/ReleaseFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        void ReleaseFile(string connectionId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/ReleaseFile", ReplyAction="http://www.kendox.com/InfoShare/File/ReleaseFileResponse")]
        System.Threading.Tasks.Task ReleaseFileAsync(string connectionId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileFromDocument", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileFromDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetFileFromDocumentServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        string GetFileFromDocument(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileFromDocument", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileFromDocumentResponse")]
        System.Threading.Tasks.Task<string> GetFileFromDocumentAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetDocumentTransformation", ReplyAction="http://www.kendox.com/InfoShare/File/GetDocumentTransformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetDocumentTransformationServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        DocumentTransformationContract[] GetDocumentTransformation(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetDocumentTransformation", ReplyAction="http://www.kendox.com/InfoShare/File/GetDocumentTransformationResponse")]
        System.Threading.Tasks.Task<DocumentTransformationContract[]> GetDocumentTransformationAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetDocumentConvertingSettings", ReplyAction="http://www.kendox.com/InfoShare/File/GetDocumentConvertingSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetDocumentConvertingSettingsServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        DocumentConvertingContract[] GetDocumentConvertingSettings(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetDocumentConvertingSettings", ReplyAction="http://www.kendox.com/InfoShare/File/GetDocumentConvertingSettingsResponse")]
        System.Threading.Tasks.Task<DocumentConvertingContract[]> GetDocumentConvertingSettingsAsync(string connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/SetDocumentConvertingSettings", ReplyAction="http://www.kendox.com/InfoShare/File/SetDocumentConvertingSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/SetDocumentConvertingSettingsServiceExceptionFault" +
            "", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault")]
        void SetDocumentConvertingSettings(string connectionId, DocumentConvertingContract[] documentConvertingList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/SetDocumentConvertingSettings", ReplyAction="http://www.kendox.com/InfoShare/File/SetDocumentConvertingSettingsResponse")]
        System.Threading.Tasks.Task SetDocumentConvertingSettingsAsync(string connectionId, DocumentConvertingContract[] documentConvertingList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFile", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream GetFile(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFile", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetFileAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileConverted", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileConvertedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetFileConvertedServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream GetFileConverted(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, string targetFormat, bool addAnnotatins, bool addOverlay, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileConverted", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileConvertedResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetFileConvertedAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, string targetFormat, bool addAnnotatins, bool addOverlay, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetThumbnail", ReplyAction="http://www.kendox.com/InfoShare/File/GetThumbnailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetThumbnailServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream GetThumbnail(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetThumbnail", ReplyAction="http://www.kendox.com/InfoShare/File/GetThumbnailResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetThumbnailAsync(string connectionId, string documentId, string documentDataId, string renditionId, int pageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadTempFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadTempFileBytesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadTempFileBytesServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        byte[] DownloadTempFileBytes(string connectionId, string fileId, long from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadTempFileBytes", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadTempFileBytesResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadTempFileBytesAsync(string connectionId, string fileId, long from, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadTempFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadTempFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/DownloadTempFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream DownloadTempFile(string connectionId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/DownloadTempFile", ReplyAction="http://www.kendox.com/InfoShare/File/DownloadTempFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> DownloadTempFileAsync(string connectionId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetTempFile", ReplyAction="http://www.kendox.com/InfoShare/File/GetTempFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetTempFileServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        System.IO.Stream GetTempFile(string connectionId, string fileId, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetTempFile", ReplyAction="http://www.kendox.com/InfoShare/File/GetTempFileResponse")]
        System.Threading.Tasks.Task<System.IO.Stream> GetTempFileAsync(string connectionId, string fileId, string contentType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileIdFromDocument", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileIdFromDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceException), Action="http://www.kendox.com/InfoShare/File/GetFileIdFromDocumentServiceExceptionFault", Name="ServiceException", Namespace="http://schemas.datacontract.org/2004/07/Com.Kendox.Dcis.SubSystem.Service.Fault" +
            "")]
        string GetFileIdFromDocument(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.kendox.com/InfoShare/File/GetFileIdFromDocument", ReplyAction="http://www.kendox.com/InfoShare/File/GetFileIdFromDocumentResponse")]
        System.Threading.Tasks.Task<string> GetFileIdFromDocumentAsync(string connectionId, string documentId, string versionId, string documentDataId, string renditionId, string accessTypeEnum, bool ignoreHashValidation);
    }
}
