/*
 * Stores archive files and their settings in MongoDB. Attachment bytes go to a GridFS bucket and a
 * versioned metadata record goes into "filemetadatas", where a record's version is one more than
 * the highest Version already stored for the same DocumentType, DocumentRef and Folder.
 * Attachments are also linked to a parent record whose type comes first in the hierarchy's
 * parentDocTypes, and a placeholder parent is created when none exists. The helper also saves and
 * reads per-folder mappings and the encrypted SQL connection setting, deletes archived files by
 * date range and lists folders and document types. Every method reaches the database through the
 * shared MongoConnectionService instance; the write methods report failure through result objects,
 * while the lookups and SaveOrUpdateAllMappingsAsync let exceptions propagate.
 */
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses;
using Fusion.Inscribe.ArchiveBuilder.Models.Responses.Migration;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.GridFS;
using DataHelper = Fusion.Inscribe.ArchiveBuilder.Models.DataHelper;


namespace Fusion.Inscribe.ArchiveBuilder
{
    /// <summary>
    /// Holds no state of its own beyond references to the shared connection service and logger, so
    /// any number of instances behave the same.
    /// </summary>
    public class InscribeDataHelper
    {
        /// <summary>
        /// Every collection and the GridFS bucket used below come from this shared service, so
        /// connection settings live there and not in this class.
        /// </summary>
        private readonly Services.MongoConnectionService _mongoService = Services.MongoConnectionService.Instance;

        private static readonly LoggerHelper _logHelper = LoggerHelper.Instance();

        public InscribeDataHelper()
        {
        }

        /// <summary>
        /// Uploads the attachment, then inserts metaData with its FileId and next Version filled
        /// in. Any failure, including a null name or stream, comes back as Success = false carrying
        /// the exception message instead of being thrown.
        /// </summary>
        public async Task<ProcessPageResult> InsertDocument(InscribeFileMetaData metaData, KeyValuePair<string, MemoryStream> attachment, bool convertToPdf, DataHelper.FileType attachmentType)
        {

            string message = string.Empty;
            string fileName = string.Empty;


            try
            {
                using (var session = await _mongoService.GetClient().StartSessionAsync())
                {
                    if (attachment.Key != null && attachment.Value != null)
                    {
                        if (convertToPdf)
                        {

                            // Only the stored name changes for image types here, for example
                            // "scan.tiff" becomes "scan.pdf"; this method converts no content.
                            // Other types keep their original name even when convertToPdf is true.
                            if (attachmentType == DataHelper.FileType.PNG || attachmentType == DataHelper.FileType.JPEG || attachmentType == DataHelper.FileType.EXIF || attachmentType == DataHelper.FileType.TIFF)
                            {
                                fileName = Path.ChangeExtension(attachment.Key, ".pdf");
                            }
                            else
                            {
                                fileName = attachment.Key;
                            }
                        }
                        else
                        {
                            fileName = attachment.Key;
                        }

                        var bucket = _mongoService.GetBucket();

                        // Upload the file and store its ID
                        var fileID = await bucket.UploadFromBytesAsync(fileName, attachment.Value.ToArray());
                        // The uploaded file id is written onto the caller's metaData object, so
                        // the caller sees FileId and Version changed after the call.
                        metaData.FileId = fileID;

                        // These three equality filters on DocumentType, DocumentRef and Folder
                        // define one version series; a new record only follows records that match
                        // on all three.
                        var documentTypeFilter = Builders<InscribeFileMetaData>.Filter.Eq("DocumentType", metaData.DocumentType);
                        var documentRefFilter = Builders<InscribeFileMetaData>.Filter.Eq("DocumentRef", metaData.DocumentRef);
                        var folderFilter = Builders<InscribeFileMetaData>.Filter.Eq("Folder", metaData.Folder);
                        var combinedFilter = Builders<InscribeFileMetaData>.Filter.And(documentTypeFilter, documentRefFilter, folderFilter);

                        var docCollection = _mongoService.GetCollection<InscribeFileMetaData>("filemetadatas");

                        // latest version first
                        var fileMetaData = docCollection.Find(combinedFilter).SortByDescending(file => file.Version).FirstOrDefault();

                        if (fileMetaData != null)
                        {
                            // If the latest stored record has Version 3, the new record gets 4;
                            // with no matching record it starts at 1.
                            metaData.Version = fileMetaData.Version + 1;
                        }
                        else
                        {
                            metaData.Version = 1;
                        }

                        await docCollection.InsertOneAsync(metaData);
                    }
                    else
                    {
                        // This error is logged here because the catch below does not log, and the
                        // thrown message becomes the returned ErrorMessage.
                        _logHelper.LogError("File parsing issue, please try again. Error in InsertDocument");

                        throw new Exception("File parsing issue, please try again");

                    }
                }

                return new ProcessPageResult { Success = true };
            }
            catch (Exception ex)
            {
                message = ex.Message;

                return new ProcessPageResult { ErrorMessage = message, Success = false };
            }
        }

        /// <summary>
        /// Like InsertDocument, but first resolves the parent document type from the hierarchies
        /// collection and sets ParentId on metaData. documentType must hold an ObjectId "_id",
        /// because AsObjectId throws otherwise and the catch then returns Success = false.
        /// </summary>
        public async Task<ProcessPageResult> InsertAttachment(InscribeFileMetaData metaData, BsonDocument documentType, KeyValuePair<string, MemoryStream> attachment, bool convertToPdf, DataHelper.FileType attachmentType)
        {
            string message = string.Empty;
            string fileName = string.Empty;

            try
            {
                using (var session = await _mongoService.GetClient().StartSessionAsync())
                {
                    if (attachment.Key != null && attachment.Value != null)
                    {
                        var docType = await GetDocumentTypeHierarchiesAsync(documentType["_id"].AsObjectId);
                        var docCollection = _mongoService.GetCollection<InscribeFileMetaData>("filemetadatas");

                        // When no hierarchy record matches, nothing is uploaded or inserted, and
                        // the method returns Success = false.
                        if (docType != null)
                        {
                            // Takes the "docType" string of the first parentDocTypes entry. An
                            // empty array gives a null parent, which is then used both for the
                            // lookup and as the DocumentType of any placeholder parent. The
                            // BsonDocument indexer throws when "parentDocTypes" is absent, so that
                            // case reaches the catch.
                            string parent = docType["parentDocTypes"]?.AsBsonArray?.ElementAtOrDefault(0)?["docType"]?.AsString;

                            if (convertToPdf)
                            {
                                if (attachmentType == DataHelper.FileType.PNG || attachmentType == DataHelper.FileType.JPEG || attachmentType == DataHelper.FileType.EXIF || attachmentType == DataHelper.FileType.TIFF)
                                {
                                    fileName = Path.ChangeExtension(attachment.Key, ".pdf");
                                }
                                else
                                {
                                    fileName = attachment.Key;
                                }
                            }
                            else
                            {
                                fileName = attachment.Key;
                            }


                            // Finds the latest record of the parent type for the same folder and
                            // reference, so all attachments of one reference share a single
                            // parent.
                            var doc = await GetFileMetaDataAsync(metaData.Folder, metaData.DocumentRef, parent);

                            if (doc == null)
                            {
                                // The placeholder parent has Version 0 and Pages 0 and fixed
                                // archive values. UserName.ToUpper throws when UserName is null,
                                // which returns failure before anything is inserted or uploaded.
                                var parentDoc = new InscribeFileMetaData
                                {
                                    DocumentType = parent,
                                    Version = 0,
                                    Folder = metaData.Folder,
                                    DocumentRef = metaData.DocumentRef,
                                    UserName = metaData.UserName.ToUpper(),
                                    Status = "Active",
                                    ImportType = "Transfer",
                                    CabinetId = 1,
                                    CabinetType = "X3",
                                    Language = "BRI",
                                    Pages = 0,
                                    PortfolioType = "",
                                    PortfolioId = ObjectId.GenerateNewId(DateTime.Now),
                                    ActionData = new ActionData
                                    {
                                        Actions = "ARCHIVE"
                                    },
                                    DocumentData = new BsonDocument()
                                };

                                await docCollection.InsertOneAsync(parentDoc);

                                // ParentId is read from parentDoc after the insert, so it depends
                                // on _id being set by that point.
                                metaData.ParentId = parentDoc._id;
                            }
                            else
                            {
                                metaData.ParentId = doc._id;
                            }

                            var bucket = _mongoService.GetBucket();

                            // Upload the file and store its ID
                            var fileID = await bucket.UploadFromStreamAsync(fileName, attachment.Value);
                            metaData.FileId = fileID;

                            // Same version rule as InsertDocument, applied to the attachment's own
                            // DocumentType rather than the parent type.
                            var fileMetaData = await GetFileMetaDataAsync(metaData.Folder, metaData.DocumentRef, metaData.DocumentType);

                            if (fileMetaData != null)
                            {
                                metaData.Version = fileMetaData.Version + 1;
                            }
                            else
                            {
                                metaData.Version = 1;
                            }

                            await docCollection.InsertOneAsync(metaData);

                        }
                        else
                        {
                            // Returning from inside the using block still disposes the session.
                            return new ProcessPageResult { ErrorMessage = "No document type hierarchy found for the attachment.", Success = false };
                        }
                    }
                    else
                    {
                        // This branch does not log on its own; the catch below writes the message
                        // to the debug log.
                        throw new Exception("File parsing issue, please try again");
                    }
                }

                return new ProcessPageResult { Success = true };
            }
            catch (Exception ex)
            {
                message = ex.Message;

                _logHelper.LogDebug("Error occurred when trying to insert attachment. Error in InsertAttachment Error message: " + message);

                return new ProcessPageResult { ErrorMessage = message, Success = false };
            }
        }

        /// <summary>
        /// Upserts one mapping set keyed by folder, source and target document type. It updates the
        /// matching record if one exists and inserts a new one otherwise.
        /// </summary>
        public async Task<SaveMappingsResult> SaveMappings(string folder, string sourceDocumentType, string targetDocumentType, bool bConvertDocsToPdf, bool bRemoveInscribeDocs, Dictionary<string, string> mappings)
        {
            try
            {
                using (var session = _mongoService.GetClient().StartSession())
                {
                    // Creates "ab_mappings" when it does not yet exist, before the find and insert
                    // below use it.
                    await _mongoService.EnsureCollectionExistsAsync("ab_mappings");

                    var bsonDoc = new MappingsData();
                    bsonDoc.Folder = folder;
                    bsonDoc.SourceDocument = sourceDocumentType;
                    bsonDoc.TargetDocument = targetDocumentType;
                    bsonDoc.ConvertDocsToPdf = bConvertDocsToPdf;
                    bsonDoc.RemoveInscribeDocs = bRemoveInscribeDocs;
                    bsonDoc.Mappings = mappings;


                    var collection = _mongoService.GetCollection<MappingsData>("ab_mappings");
                    var folderFilter = Builders<MappingsData>.Filter.Eq(m => m.Folder, folder);
                    var sourceDocFilter = Builders<MappingsData>.Filter.Eq(m => m.SourceDocument, sourceDocumentType);
                    var targetDocFilter = Builders<MappingsData>.Filter.Eq(m => m.TargetDocument, targetDocumentType);
                    var combinedFilter = Builders<MappingsData>.Filter.And(folderFilter, sourceDocFilter, targetDocFilter);
                    // Synchronous Find returns the first match only; the key fields in the filter
                    // are the same ones passed to the update.
                    var existingMapping = collection.Find(combinedFilter).FirstOrDefault();

                    if (existingMapping != null)
                    {
                        // Folder, SourceDocument and TargetDocument are set to the values they
                        // were matched on, so in practice only the two flags and the Mappings
                        // dictionary change.
                        var update = Builders<MappingsData>.Update
                            .Set(m => m.Folder, bsonDoc.Folder)
                            .Set(m => m.SourceDocument, bsonDoc.SourceDocument)
                            .Set(m => m.TargetDocument, bsonDoc.TargetDocument)
                            .Set(m => m.ConvertDocsToPdf, bsonDoc.ConvertDocsToPdf)
                            .Set(m => m.RemoveInscribeDocs, bsonDoc.RemoveInscribeDocs)
                            .Set(m => m.Mappings, bsonDoc.Mappings);

                        await collection.UpdateOneAsync(combinedFilter, update);
                    }
                    else
                    {
                        await collection.InsertOneAsync(bsonDoc);
                    }
                }

                return new SaveMappingsResult { Success = true, Message = String.Empty };
            }
            catch (Exception ex)
            {
                _logHelper.LogDebug("Error occurred when trying to save mappings. Error in SaveMappings Error message: " + ex.Message);

                // The caller gets a generic message; the exception text appears only in the debug
                // log.
                return new SaveMappingsResult { Success = false, Message = "Error occurred when trying to save mappings." };
            }
        }

        /// <summary>
        /// Checks that MongoDB is reachable, then stores the given SQL connection string in
        /// encrypted form as the single "ab_config" record.
        /// </summary>
        public async Task<SaveSQLConfigResult> SaveSQLConfig(string connectionString)
        {
            try
            {
                bool isConnected = await _mongoService.IsConnectedAsync();

                // isDisconnected ends true only when the connection was down and TryConnectAsync
                // failed as well.
                bool isDisconnected = !isConnected;
                // One reconnect attempt is made; the save is abandoned only if that also fails.
                if (isDisconnected)
                {
                    isDisconnected = !await _mongoService.TryConnectAsync();
                }

                if (isDisconnected)
                {
                    return new SaveSQLConfigResult { Success = false, Message = "Could not establish a connection to Mongo database. Please check your settings and try again." };
                }

                await _mongoService.EnsureCollectionExistsAsync("ab_config");

                // Only the encrypted form is written; the plain connection string is never stored.
                var encryptionString = Fusion.Inscribe.ArchiveBuilder.Helpers.EncryptionHelper.EncryptString(connectionString);
                var collection = _mongoService.GetCollection<ArchiveBuilderSQLConfigData>("ab_config");
                // With no filter and no sort, "ab_config" is treated as holding one configuration
                // record, and whichever record the server returns first is updated.
                var existingConfig = await _mongoService.GetFirstOrDefaultAsync<ArchiveBuilderSQLConfigData>("ab_config", null, null);

                if (existingConfig != null)
                {
                    var filter = Builders<ArchiveBuilderSQLConfigData>.Filter.Eq(ab => ab._id, existingConfig._id);
                    // Only sqlConnection is overwritten; any other fields of the existing record
                    // stay unchanged.
                    var update = Builders<ArchiveBuilderSQLConfigData>.Update
                        .Set(ab => ab.sqlConnection, encryptionString);

                    await collection.UpdateOneAsync(filter, update);
                }
                else
                {
                    // A new record is created with just sqlConnection set when the collection is
                    // empty.
                    var emptyConfig = new ArchiveBuilderSQLConfigData
                    {
                        sqlConnection = encryptionString
                    };

                    await collection.InsertOneAsync(emptyConfig);
                }

                return new SaveSQLConfigResult { Success = true, Message = String.Empty };
            }
            catch (Exception ex)
            {
                _logHelper.LogDebug("Error occurred when trying to save sql config. Error in SaveSQLConfig Error message: " + ex.Message);

                return new SaveSQLConfigResult { Success = false, Message = "Error occurred when trying to save sql config." };
            }
        }

        /// <summary>
        /// Returns the mapping set for the exact source, target and folder triple, or null when
        /// none exists. Exceptions from the driver are not caught here.
        /// </summary>
        public async Task<MappingsData?> GetMappingsData(string sourceDocumentTypeCode, string targetDocumentTypeCode, string folder)
        {
            var collection = _mongoService.GetCollection<MappingsData>("ab_mappings");
            var folderFilter = Builders<MappingsData>.Filter.Eq("Folder", folder);
            var sourceDocFilter = Builders<MappingsData>.Filter.Eq("SourceDocument", sourceDocumentTypeCode);
            var targetDocFilter = Builders<MappingsData>.Filter.Eq("TargetDocument", targetDocumentTypeCode);
            var combinedFilter = Builders<MappingsData>.Filter.And(sourceDocFilter, targetDocFilter, folderFilter);

            return await collection.Find(combinedFilter).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Deletes GridFS files and then metadata records of one type and folder whose
        /// DateTimeCreated lies within the range.
        /// </summary>
        public async Task<RemoveArchiveDocumentsResponse> RemoveArchiveDocumentsByDateRange(DateTime fromDate, DateTime toDate, string documentType, string folder)
        {
            try
            {

                var collection = _mongoService.GetCollection<BsonDocument>("filemetadatas");
                var bucket = _mongoService.GetBucket();


                // Both bounds are inclusive, so a toDate at midnight leaves out records created
                // later on that same day.
                var dateFilter = Builders<BsonDocument>.Filter.And(
                    Builders<BsonDocument>.Filter.Gte("DateTimeCreated", fromDate),
                    Builders<BsonDocument>.Filter.Lte("DateTimeCreated", toDate),
                    Builders<BsonDocument>.Filter.Eq("DocumentType", documentType),
                    Builders<BsonDocument>.Filter.Eq("Folder", folder)
                );

                // Find matching documents to get FileId(s)
                var matchedDocs = await collection.Find(dateFilter).ToListAsync();

                foreach (var doc in matchedDocs)
                {
                    // Records without an ObjectId FileId are skipped for file deletion but are
                    // still removed by DeleteManyAsync below.
                    if (doc.Contains("FileId") && doc["FileId"].BsonType == BsonType.ObjectId)
                    {
                        var fileId = doc["FileId"].AsObjectId;

                        try
                        {
                            await bucket.DeleteAsync(fileId);
                        }
                        catch (GridFSFileNotFoundException)
                        {
                            // A missing GridFS file is only logged. Any other delete error jumps
                            // to the outer catch before metadata removal, so files already deleted
                            // in this loop stay deleted while all their records remain.
                            _logHelper.LogDebug($"File {fileId} not found in GridFS. Skipping delete.");
                        }
                    }
                }

                // Deletion reruns the same filter instead of deleting by the ids found above, so
                // it removes whatever matches at this moment.
                await collection.DeleteManyAsync(dateFilter);

                return new RemoveArchiveDocumentsResponse() { Succcess = true };
            }
            catch (Exception ex)
            {
                _logHelper.LogDebug("Error occurred when trying to remove archive document. Error in RemoveArchiveDocumentsByDateRange Error message: " + ex.Message);

                return new RemoveArchiveDocumentsResponse() { Succcess = false, ErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// Returns the highest-Version record for the folder, reference and type, or null if there
        /// is none. InsertDocument and InsertAttachment rely on this ordering for version numbers
        /// and parent lookup.
        /// </summary>
        public async Task<InscribeFileMetaData?> GetFileMetaDataAsync(string folder, string documentRef, string documentType)
        {

            var filter = Builders<InscribeFileMetaData>.Filter.And(
                Builders<InscribeFileMetaData>.Filter.Eq("DocumentType", documentType),
                Builders<InscribeFileMetaData>.Filter.Eq("DocumentRef", documentRef),
                Builders<InscribeFileMetaData>.Filter.Eq("Folder", folder)
            );

            // Descending by Version means the first result is the latest version.
            var sort = Builders<InscribeFileMetaData>.Sort.Descending(x => x.Version); // latest version first


            return await _mongoService.GetFirstOrDefaultAsync<InscribeFileMetaData>("filemetadatas", filter, sort);
        }

        public async Task<BsonDocument?> GetDocumentTypeHierarchiesAsync(ObjectId docTypeId)
        {
            // Hierarchy records are matched on their "docType" field holding the document type's
            // ObjectId, not on their own _id.
            var filter = Builders<BsonDocument>.Filter.Eq("docType", docTypeId);

            return await _mongoService.GetFirstOrDefaultAsync<BsonDocument>("hierarchies", filter, null);
        }

        /// <summary>
        /// Lists the DocumentType of every config record in the folder. A missing field yields an
        /// empty string entry, and a non-string value makes AsString throw.
        /// </summary>
        public async Task<string[]> GetDocumentTypesAsync(string folder)
        {
            var filter = Builders<BsonDocument>.Filter.Eq("Folder", folder);

            var collection = _mongoService.GetCollection<BsonDocument>("documenttypeconfigs");
            var documents = await collection.Find(filter).ToListAsync();

            return documents
                .Select(doc => doc.GetValue("DocumentType", "").AsString)
                .ToArray();
        }

        public async Task<BsonDocument?> GetDocumentTypeAsync(FilterDefinition<BsonDocument> filter)
        {

            // The caller supplies the whole filter; the result is the first match or null.
            return await _mongoService.GetFirstOrDefaultAsync<BsonDocument>("documenttypeconfigs", filter, null);
        }

        /// <summary>
        /// Reads every document type config into memory to collect distinct non-blank Folder
        /// values. Distinct compares case-sensitively, so "Archive" and "archive" are both kept.
        /// </summary>
        public async Task<List<string>> GetFoldersAsync()
        {
            var collection = _mongoService.GetCollection<BsonDocument>("documenttypeconfigs");
            var filter = Builders<BsonDocument>.Filter.Empty;

            var folders = await collection.Find(filter).ToListAsync();

            return folders
                .Select(doc => doc.GetValue("Folder", "").AsString)
                .Where(f => !string.IsNullOrWhiteSpace(f)) // remove nulls or empty strings
                .Distinct() // remove duplicates
                .ToList(); // convert to List<string>
        }

        /// <summary>
        /// Makes the collection mirror the given list: first deletes every mapping whose Id is not
        /// in the list, then upserts each one by Id. An empty list deletes all mappings.
        /// </summary>
        public async Task SaveOrUpdateAllMappingsAsync(IEnumerable<BlobTypeItem> mappings)
        {
            var collection = _mongoService.GetCollection<BlobTypeItem>("AB_Blob_Mappings");

            // mappings is enumerated here and again below, so a lazily built sequence must yield
            // the same items both times.
            var mappingIds = mappings.Select(m => m.Id).ToList();

            var filter = Builders<BlobTypeItem>.Filter.Nin(m => m.Id, mappingIds);

            // Perform the delete operation to remove mappings not in the provided list
            await collection.DeleteManyAsync(filter);


            // The Select is lazy; the replace calls start when Task.WhenAll enumerates it, and
            // they run concurrently.
            var tasks = mappings.Select(mapping =>
            {
                var filter = Builders<BlobTypeItem>.Filter.Eq(m => m.Id, mapping.Id);
                return collection.ReplaceOneAsync(
                    filter,
                    mapping,
                    new ReplaceOptions { IsUpsert = true }
                );
            });

            // If any replace fails, WhenAll throws after all of them finish; the earlier deletions
            // and the successful upserts are kept.
            await Task.WhenAll(tasks);
        }
    }
}
