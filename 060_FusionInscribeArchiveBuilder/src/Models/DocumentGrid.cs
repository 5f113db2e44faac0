/*
 * Holds one row of document details, with every field kept as a string.
 */
namespace Fusion.Inscribe.ArchiveBuilder.Models
{
    public class DocumentGrid
    {
        public string RowId { get; set; }
        public string DocumentRef { get; set; }
        public string DocumentType { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// As a string, no date format is enforced here.
        /// </summary>
        public string UploadDT { get; set; }
        public string FileType { get; set; }
    }
}
