/*
 * Describes one stored page of a scanned document as a SQLite row. It holds the document's index
 * fields, the page image as bytes, and the HistoryId that ties it to a HistoryRecord.
 */
using System;

namespace Fusion.Inscribe.Scanning.Console.Models
{
    public class DocumentRecord
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement, SQLite.Column("Id")]
        public int? Id { get; set; }
        public string BPNumber { get; set; }
        public string BPSNumber { get; set; }
        public string BPCNumber { get; set; }
        public string DocumentReference { get; set; }
        public string DocumentType { get; set; }
        public string Folder { get; set; }
        public string TransactionType { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionNumber { get; set; }
        public string TransactionValue { get; set; }
        public string Site { get; set; }
        public string Company { get; set; }
        public string Customer { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// HEADER for the first page written by AddNewDocument or promoted by a split; PAGE for the
        /// rest.
        /// </summary>
        public DocumentRecordType Type { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// Starts at 1 for the header. Deleting a page shifts the higher numbers down by one.
        /// </summary>
        public int PageNumber { get; set; }
        public int? HistoryId { get; set; }
    }
}
