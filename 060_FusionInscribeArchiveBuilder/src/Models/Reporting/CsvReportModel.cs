/*
 * Plain record for one row of a CSV report about a document; every field is a string except
 * Success, which starts false.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models.Reporting
{
    public class CsvReportModel
    {     
        public string DocumentRef { get; set; }
        public string AttachmentType { get; set; }
        public string DocumentType { get; set; }
        public string FileType { get; set; }
        public string Status { get; set; }
        public string UploadDatTime { get; set; }
        public bool Success { get; set; } = false; 
        public string Message { get; set; }
    }
}
