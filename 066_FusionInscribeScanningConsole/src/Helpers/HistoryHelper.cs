/*
 * Keeps the local upload history in HistoryRecord rows, and the scanned pages that point to them
 * through DocumentRecord.HistoryId. A shared instance inserts, queries, updates, splits and
 * deletes these rows, and it is rebound to the given database and logger on each Instance call.
 * Multi-row changes run in a transaction that is committed on success and rolled back from the
 * catch. Failures are logged and reported through a bool and an error message rather than thrown.
 * Clear-down also compacts the SQLite file with VACUUM.
 */
using Fusion.Inscribe.Printing.Model;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using Fusion.Inscribe.Scanning.Console.Models;
using System.Diagnostics;
using Fusion.Inscribe.Scanning.Common;
using Microsoft.Extensions.Logging;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class HistoryHelper
    {
        LocalDataAccess database;
        static HistoryHelper instance;
        /// <summary>
        /// Static, so it is shared by all instances and set by Instance. The logging helpers need
        /// Instance to have been called with a logger first.
        /// </summary>
        private static LoggerHelper _loggerHelper;

        /// <summary>
        /// Creates the instance once; each call replaces its database and the shared logger.
        /// </summary>
        public static HistoryHelper Instance(LocalDataAccess _database, LoggerHelper loggerHelper)
        {
            if (instance == null)
            {
                instance = new HistoryHelper();
            }
            instance.Database = _database;
            _loggerHelper = loggerHelper;
            return instance;
        }
        public HistoryHelper()
        {

        }
        public LocalDataAccess Database
        {
            get => database;
            set => database = value;
        }

        /// <summary>
        /// BETWEEN includes both ends, so records stamped exactly at startDate or endDate are
        /// returned. The items are HistoryRecord objects held in a List&lt;object&gt;.
        /// </summary>
        public List<Object> GetHistoryWithDateRange(DateTime startDate, DateTime endDate)
        {
            return database.GetTableData<HistoryRecord>("SELECT * FROM HistoryRecord Where UploadDateTime between ? and ?", startDate, endDate);
        }

        /// <summary>
        /// New rows always start as PENDING with the current local time. Returns 0 when there is no
        /// database or the insert throws. Otherwise it returns the Id the record holds after
        /// Insert, which is used as the HistoryId of the document's pages.
        /// </summary>
        public int? InsertHistoryRecord(string username, string status, string device, string transactionRef, string documentType, string barcodeValue, string x3Folder)
        {
            if (database != null)
            {
                HistoryRecord record = new HistoryRecord();

                record.UserName = username;
                record.UploadDateTime = DateTime.Now;
                record.Status = HistoryStatus.PENDING;
                record.TransactionRef = transactionRef;
                record.DocumentType = documentType;
                record.BarCodeValue = barcodeValue;
                record.Device = device;
                record.X3Folder = x3Folder;

                try
                {
                    database.Insert(record);
                }
                catch (Exception ex)
                {
                    LogError(ex, $"Exception occured on history record insert. Exception in InsertHistoryRecord method. transactionRef: {transactionRef}");
                    return 0;
                }

                return record.Id;
            }
            else return 0;
        }
        /// <summary>
        /// Looks the row up by id and saves it with the new status. An unknown id leaves the table
        /// unchanged and raises no error.
        /// </summary>
        public void UpdateRecordStatus(int? recordId, HistoryStatus status)
        {
            HistoryRecord record = database.GetTableDataItem<HistoryRecord>("SELECT * FROM HistoryRecord Where id = ?", recordId);
            if (record != null)
            {
                record.Status = status;

                database.UpdateObject<HistoryRecord>(record);
            }
        }

        public HistoryRecord GetRecordWithID(int? recordId)
        {
            return database.GetTableDataItem<HistoryRecord>("SELECT * FROM HistoryRecord Where id = ?", recordId);
        }

        /// <summary>
        /// Moves the given pages under a new SPLIT history row, all in one transaction. The row is
        /// inserted first so its Id exists, then each record gets that HistoryId, and the first
        /// record becomes the HEADER. historyRecord is set before any database work, so on failure
        /// the caller still gets the object, along with false and a fixed message.
        /// </summary>
        public bool SplitDocumentData(List<DocumentRecord> documentRecords, string userName, out HistoryRecord historyRecord, out string errorMessage)
        {
            historyRecord = null;
            errorMessage = string.Empty;

            try
            {
                HistoryRecord record = new HistoryRecord();

                record.BarCodeValue = string.Empty;
                record.DocumentType = string.Empty;
                record.Status = HistoryStatus.SPLIT;
                record.Device = string.Empty;
                record.TransactionRef = string.Empty;
                record.UploadDateTime = DateTime.Now;
                record.UserName = userName;
                record.X3Folder = string.Empty;

                historyRecord = record;

                if (this.database != null)
                {
                    this.database.BeginTransaction();

                    this.database.Insert<HistoryRecord>(record);
                    for (int i = 0; i < documentRecords.Count; i++)
                    {
                        DocumentRecord docRec = documentRecords[i];
                        docRec.HistoryId = record.Id;

                        // Only the first record is promoted. The rest keep their existing Type, so
                        // a HEADER that appears later in the list stays a HEADER.
                        if (i == 0)
                        {
                            docRec.Type = DocumentRecordType.HEADER;
                        }
                        this.database.UpdateObject<DocumentRecord>(docRec);
                    }

                    database.Commit();
                    return true;
                }
                else
                {
                    throw new Exception("Database not connected unable to split document");
                }

            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occured when splitting document. Exception in SplitDocumentData method.");

                if (database != null && database.IsInTransaction) database.RollbackTransaction();
                errorMessage = "The application failed to split document data.";
                return false;
            }
        }

        /// <summary>
        /// Saves the history row, then the document row. An exception from either is logged and
        /// returns false with a fixed message.
        /// </summary>
        public bool UpdateRecord(HistoryRecord historyRecord, DocumentRecord documentRecord, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                database.UpdateObject<HistoryRecord>(historyRecord);
                database.UpdateObject<DocumentRecord>(documentRecord);

                return true;
            }
            catch (Exception ex)
            {
                LogError(ex, "Exception occured updating a record. Exception in UpdateRecord method.");
                errorMessage = "Update history record has failed.";
                return false;
            }
        }

        /// <summary>
        /// Deletes the history row and then each page row that points to it, in one transaction. If
        /// any page Delete returns false, an exception is thrown, the whole delete is rolled back,
        /// and errorMessage carries the exception text.
        /// </summary>
        public bool DeleteHistoryRecord(HistoryRecord historyRecord, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                if (database != null)
                {
                    database.BeginTransaction();

                    database.Delete<HistoryRecord>(historyRecord);

                    // Only the Id of the passed object is used here, so the pages can still be
                    // found after its row is deleted.
                    List<object> records = database.GetTableData<DocumentRecord>("SELECT * FROM DocumentRecord Where HistoryId = ?", historyRecord.Id);

                    foreach (DocumentRecord doc in records)
                    {
                        if (!database.Delete<DocumentRecord>(doc))
                        {
                            throw new Exception(string.Format("Failed to delete associated document record ID:{0}", doc.Id));
                        }
                    }

                    database.Commit();

                    return true;
                }
                else
                {
                    throw new Exception("DB error, database is not available.");
                }

            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception occured deleting a history record. Exception in DeleteHistoryRecord method. historyRecord ID: {historyRecord?.Id.ToString()}");

                if (database != null && database.IsInTransaction) database.RollbackTransaction();
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Empties both tables in one transaction, then vacuums after Commit, because SQLite cannot
        /// run VACUUM inside a transaction. If the vacuum throws after the commit, the method
        /// returns false even though the rows are already gone.
        /// </summary>
        public bool ClearDownAllHistoryRecords(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                if (database != null)
                {
                    database.BeginTransaction();

                    database.ClearTable<HistoryRecord>();
                    database.ClearTable<DocumentRecord>();

                    database.Commit();

                    database.RunVacuum();

                    return true;
                }
                else
                {
                    throw new Exception("DB error, database is not available.");
                }

            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception occured when clearing down history records. Exception in ClearDownAllHistoryRecords method.");

                if (database != null && database.IsInTransaction) database.RollbackTransaction();
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Deletes every UPLOADED history row together with its pages, pages first, in one
        /// transaction; rows with any other status stay. No vacuum runs here, so
        /// ClearDownScheduleCheck runs RunDatabaseVacuum afterwards to give back the freed file
        /// space.
        /// </summary>
        public bool ClearDownUploadedHistoryRecords(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                if (database != null)
                {
                    database.BeginTransaction();

                    // With no uploaded rows the loop does nothing, and the empty transaction is
                    // simply committed.
                    List<object> historyRecords = database.GetTableData<HistoryRecord>("SELECT * FROM HistoryRecord Where Status = ?", HistoryStatus.UPLOADED);

                    foreach (HistoryRecord rec in historyRecords)
                    {
                        List<object> records = database.GetTableData<DocumentRecord>("SELECT * FROM DocumentRecord Where HistoryId = ?", rec.Id);

                        foreach (DocumentRecord doc in records)
                        {
                            if (!database.Delete<DocumentRecord>(doc))
                            {
                                throw new Exception(string.Format("Failed to delete associated document record ID:{0}", doc.Id));
                            }
                        }

                        if (!database.Delete<HistoryRecord>(rec))
                        {
                            throw new Exception(string.Format("Failed to delete associated history record ID:{0}", rec.Id));
                        }
                    }

                    database.Commit();

                    return true;
                }
                else
                {
                    string error = "DB error, database is not available.";
                    throw new Exception(error);
                }

            }
            catch (Exception ex)
            {
                LogError(ex, $"Exception has occured when clearing down uploaded history records. Exception in ClearDownUploadedHistoryRecords method.");

                if (database != null && database.IsInTransaction) database.RollbackTransaction();
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns false when there is no database or the vacuum throws. The rollback only matters
        /// if a transaction was left open.
        /// </summary>
        public bool RunDatabaseVacuum()
        {
            try
            {
                if (database != null)
                {
                    database.RunVacuum();
                }
                else
                {
                    throw new Exception("DB error, database is not available.");
                }

                return true;
            }
            catch(Exception ex)
            {
                LogError(ex, $"Exception has occured when trying to run a database vacuum. Exception in RunDatabaseVacuum method.");
                if (database != null && database.IsInTransaction) database.RollbackTransaction();
                return false;
            }
        }

        /// <summary>
        /// All three logging helpers write through the static logger that Instance last set.
        /// </summary>
        private void LogError(Exception ex, string message)
        {
            _loggerHelper.WriteLog(LogLevel.Error, ex, message);
        }
        private void LogError(string message)
        {
            _loggerHelper.WriteLog(LogLevel.Error, message);
        }
        private void LogDebug(string message)
        {
            _loggerHelper.WriteLog(LogLevel.Debug, message);
        }
    }
}
