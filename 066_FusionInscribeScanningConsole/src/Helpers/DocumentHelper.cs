/*
 * Stores scanned pages as JPEG blobs in the local DocumentRecord table and edits them afterwards.
 * One shared instance keeps the current HistoryId and a page counter, and it is rebound to the
 * given database on each Instance call. AddNewDocument writes page 1 as a HEADER row and resets
 * the counter. Each AddPageToDocument then writes the next PAGE row under the same HistoryId.
 * Pages can later be read, replaced or deleted by HistoryId and page number.
 */
using Fusion.Inscribe.Printing.Model;
using Fusion.Inscribe.Scanning.Console.Models;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class DocumentHelper
    {
        LocalDataAccess database;
        /// <summary>
        /// HistoryId of the document being built; AddPageToDocument files every new page under it.
        /// </summary>
        int? historyId;
        /// <summary>
        /// Last page number written for the current document. AddNewDocument sets it to 1, and each
        /// added page increments it before use.
        /// </summary>
        int pageCount;

        static DocumentHelper instance;
        /// <summary>
        /// Creates the instance once, then reassigns its database on every call, so every holder
        /// uses the connection passed by the latest caller.
        /// </summary>
        public static DocumentHelper Instance(LocalDataAccess _database)
        {
            if (instance == null)
            {
                instance = new DocumentHelper();
            }
            instance.Database = _database;

            return instance;
        }
        public DocumentHelper()
        {

        }
        public LocalDataAccess Database
        {
            get => database;
            set => database = value;
        }
        public int? HistoryId { get => historyId; set => historyId = value; }

        /// <summary>
        /// Copies the document's index fields onto the header row. With no database nothing is
        /// stored, yet HistoryId and the counter still move to the new document.
        /// </summary>
        public void AddNewDocument(int? _historyId, string barcodeData, Document doc, Image image)
        {
            try
            {
                DocumentRecord record = new DocumentRecord
                {
                    HistoryId = _historyId,
                    Barcode = barcodeData,
                    DocumentReference = doc.DocumentRef,
                    DocumentType = doc.DocumentType,
                    Folder = doc.Folder,
                    TransactionNumber = doc.TransactionNumber,
                    TransactionType = doc.TransactionType,
                    TransactionDate = doc.TransactionDate,
                    TransactionValue = doc.TransactionValue,
                    Company = doc.Company,
                    Customer = doc.Customer,
                    Site = doc.Site,
                    BPNumber = doc.BPNumber,
                    BPSNumber = doc.BPSNumber,
                    BPCNumber = doc.BPCNumber,
                    Type = DocumentRecordType.HEADER,
                    Image = ImageToByteArray(image),
                    PageNumber = 1,
                };

                if (database != null)
                {
                    database.Insert(record);
                }

                // Any exception above, including a failed image encode, still switches HistoryId
                // and pageCount to the new document in the catch below.
                this.HistoryId = _historyId;
                this.pageCount = 1;
            }
            catch (Exception)
            {
                //if this fails carry on, it does not have to be fatal to the document
                this.HistoryId = _historyId;
                this.pageCount = 1;
            }
        }
        /// <summary>
        /// Page numbers follow the header: after AddNewDocument, two calls store pages 2 and 3. The
        /// counter rises even when no database is set.
        /// </summary>
        public void AddPageToDocument(Image image)
        {
            this.pageCount++;
            DocumentRecord record = new DocumentRecord
            {
                HistoryId = HistoryId,
                Type = DocumentRecordType.PAGE,
                Image = ImageToByteArray(image),
                PageNumber = this.pageCount
            };

            if (database != null)
            {
                database.Insert(record);
            }
        }

        public void AddIndexes()
        {
            // Checks sqlite_master so the index is created only once, which makes this safe to
            // call on every start.
            // Only the number of rows is used. sqlite-net maps no rows onto object, so they are read onto a
            // record type that has none of sqlite_master's columns.
            List<object> table_Indexes = database.GetTableData<HistoryRecord>("SELECT * FROM sqlite_master WHERE type='index' AND name=?", "idx_column1");

            if (table_Indexes.Count == 0)
                database.ExecuteNonQuery("CREATE INDEX idx_column1 ON DocumentRecord(HistoryId)");
        }

        public List<object> GetDocumentsForHistory(int? _historyId)
        {
            // Each item is a DocumentRecord held as object, header and pages alike, in whatever
            // order the query returns them.
            return database.GetTableData<DocumentRecord>("SELECT * FROM DocumentRecord Where HistoryId = ?", _historyId);
        }
        /// <summary>
        /// Does nothing when there is no database or no HistoryId. Otherwise it overwrites the
        /// image of each row with that HistoryId and page number.
        /// </summary>
        public void UpdateDocumentImage(int? historyId, int pageNumber, Image image)
        {
            if (database != null && historyId.HasValue)
            {
                byte[] imageBytes = ImageToByteArray(image);
                database.ExecuteNonQuery("UPDATE DocumentRecord SET Image = ? WHERE HistoryId = ? AND PageNumber = ?", imageBytes, historyId, pageNumber);
            }
        }

        /// <summary>
        /// Deletes one page and closes the gap in one transaction. For example, deleting page 2 of
        /// 4 removes it and renumbers pages 3 and 4 to 2 and 3. Any exception rolls back both
        /// statements and returns false.
        /// </summary>
        public bool DeleteDocumentPage(int? historyId, int pageNumber)
        {
            if (database == null || !historyId.HasValue) return false;

            try
            {
                database.BeginTransaction();
                database.ExecuteNonQuery("DELETE FROM DocumentRecord WHERE HistoryId = ? AND PageNumber = ?", historyId, pageNumber);
                database.ExecuteNonQuery("UPDATE DocumentRecord SET PageNumber = PageNumber - 1 WHERE HistoryId = ? AND PageNumber > ?", historyId, pageNumber);
                database.Commit();
                return true;
            }
            catch (Exception)
            {
                if (database.IsInTransaction) database.RollbackTransaction();
                return false;
            }
        }

        /// <summary>
        /// JPEG encoding is lossy, so images of any input format are stored as JPEG, and each save
        /// recompresses the image.
        /// </summary>
        public byte[] ImageToByteArray(System.Drawing.Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                imageIn.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
    }


}
