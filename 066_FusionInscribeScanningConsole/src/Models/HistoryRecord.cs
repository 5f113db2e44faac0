/*
 * Holds the table rows for upload history and metadata, plus two in-memory shapes used during
 * upload. HistoryRecord.Id is the value that DocumentRecord.HistoryId points to.
 * DocumentUploadData.HistoryRowID carries that Id with each queued document.
 */
using Fusion.Inscribe.Printing.Model;
using SQLite;
using System;

namespace Fusion.Inscribe.Scanning.Console.Models
{
    public class MetadataRecord
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int? Id { get; set; }
        public int? DocumentId { get; set; }
        public string MetaData { get; set; }
    }

    public class DocumentUploadData
    {
        public int GridId { get; set; }
        public string ID { get; set; }
        public int? HistoryRowID { get; set; }
        public Document Document { get; set; }
        public string Data { get; set; }
        public string MetaData { get; set; }
        public string Folder { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
    }

    public class DocumentUploadRow
    {
        public string TransactionRef { get; set; }
        public string DocumentType { get; set; }
        public string Folder { get; set; }
        public string DocStatus { get; set; }
        public string Message { get; set; }
        public string Progress { get; set; }
        /// <summary>
        /// Only code in this assembly can set GridId.
        /// </summary>
        public int GridId { get; internal set; }
    }

    /// <summary>
    /// Status is PENDING on insert and SPLIT for rows made by a split. The uploaded clear-down
    /// removes only rows whose status is UPLOADED.
    /// </summary>
    public class HistoryRecord
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int? Id { get; set; }
        public DateTime UploadDateTime { get; set; }
        public string UserName { get; set; }
        public string BarCodeValue { get; set; }
        public string TransactionRef { get; set; }
        public string DocumentType { get; set; }
        public string Device { get; set; }
        public string Metadata { get; set; }
        public HistoryStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public string X3Folder { get; set; }
    }
}
