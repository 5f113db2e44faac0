/*
 * Adapts the Therefore document store to the FilesProxy contract, so each category acts as a list
 * and each document as a file. Every operation calls InitProxy first. InitProxy loads all
 * categories once per proxy instance, then selects the category whose Guid is in the settings'
 * ListID and maps field captions to field IDs. GetProperties uses that map to turn the settings'
 * field values into a dictionary keyed by field ID, which drives searching, uploading and
 * updating. Download, change and delete use FileID as the document number when it parses as an
 * integer; otherwise they search by properties and take the first match.
 */
using Therefore;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using TelbeNix;
using IxtaVik;

namespace RenvaVex
{
    public class ThereforeProxy : FilesProxy
    {
        #region Fields
        /// <summary>
        /// One client per proxy, so the HTTP connection and its credentials are shared by every
        /// operation on this instance.
        /// </summary>
        private ThereforeClient _client;

        /// <summary>
        /// Filled on the first InitProxy call and never reloaded, so categories added on the server
        /// later are not seen by this instance.
        /// </summary>
        private List<Category> _categories;
        /// <summary>
        /// Replaced by each InitProxy call that has settings. Methods read it right after that
        /// call, so it always refers to the category of the current operation.
        /// </summary>
        private Category _category;

        /// <summary>
        /// Maps field captions to fields of the current category. FillFieldIDs needs it, so it is
        /// usable only after InitProxy has run with settings.
        /// </summary>
        private Dictionary<string, CategoryField> _dictCategoryFields;
        #endregion

        public ThereforeProxy(ISettings generalSettings, INetClient netClient) : base(generalSettings)
        {
            _client = new ThereforeClient();
        }

        # region GetFileSettings
        /// <summary>
        /// Produces one settings entry per category, listing that category's fields with their IDs,
        /// captions and resolved type names.
        /// </summary>
        public override List<IFileProxySettings> GetFileSettings(ISettings generalSettings, List<IFileProxySettings> cachedSettings, INetClient netClient)
        {
            try
            {
                List<IFileProxySettings> list = new List<IFileProxySettings>();

                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;
                // Null proxy settings make InitProxy load only the category list, without
                // selecting a category.
                InitProxy(loginSettings, null);

                foreach (Category category in _categories)
                {
                    ThereforeProxySettings settings = new ThereforeProxySettings();
                    settings.ModifyDate = DateTime.Now;
                    // ListID holds the category Guid as text. InitProxy later parses it back to
                    // find the category.
                    settings.ListID = $"{category.Guid}";
                    settings.ListName = category.Name;

                    List<FieldValue> fieldValues = new List<FieldValue>();
                    settings.FieldValues = fieldValues;
                    foreach (CategoryField field in category.CategoryFields)
                    {
                        FieldValue value = new FieldValue()
                        {
                            FieldID = field.FieldID,
                            FieldName = field.Caption,
                            DataType = FieldTypeResolver.GetType(field.FieldType).Name,
                            FieldType = FieldTypeResolver.GetType(field.FieldType).Name
                        };
                        fieldValues.Add(value);
                    }

                    list.Add(settings);
                }

                return list;
            }
            catch (Exception ex)
            {
                // Each operation logs under its own name and rethrows the error wrapped as an
                // ObbenixException.
                TzTypesSettings.LogException("ThereforeProxy.GetFileSettings", ex);
                throw ObbenixException.FromException(ex);
            }
        }
        #endregion

        # region FindFiles
        public override IFileProxySettings[] FindFiles(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            try
            {
                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;
                ThereforeProxySettings settings = fileProxySettings as ThereforeProxySettings;
                InitProxy(loginSettings, settings);
                // In searches, a field marked '<IsNull>' becomes the condition string "EMPTY"
                // instead of an empty string.
                Dictionary<string, string> properties = GetProperties(settings, "EMPTY");

                List<Document> documents = _client.FindDocuments(loginSettings, _category.ID, properties);

                List<IFileProxySettings> proxySettings = new List<IFileProxySettings>();
                foreach (Document document in documents)
                {
                    // Each match costs one more request, which fetches its file name and last
                    // change time.
                    GetDocumentResponse response = _client.GetDocument(loginSettings, new GetDocumentParams()
                    {
                        DocNo = document.DocNo
                    });

                    // Only the first stream's file name is used. First throws when StreamsInfo is
                    // empty, and the catch below reports that.
                    StreamsInfo streamInfo = response.StreamsInfo.First();

                    ThereforeProxySettings proxy = new ThereforeProxySettings()
                    {
                        FieldValues = document.Fields.ToList(),
                        ListName = settings.ListName,
                        ListID = settings.ListID,
                        FileName = streamInfo.FileName,
                        FileID = response.DocNo.ToString(),
                        ModifyDate = response.IndexData.LastChangeTime,
                    };
                    proxySettings.Add(proxy);
                }
                return proxySettings.ToArray();
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("ThereforeProxy.FindFiles", ex);
                throw ObbenixException.FromException(ex);
            }
        }

        #endregion
        # region DownloadFile
        public override bool DownloadFile(string localFolderPath, string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            try
            {
                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;
                ThereforeProxySettings settings = fileProxySettings as ThereforeProxySettings;
                InitProxy(loginSettings, settings);

                // A numeric FileID is used as the document number directly. Any other value,
                // including null, falls back to a property search, and no match returns false.
                if (!int.TryParse(settings.FileID, out int docNo))
                {
                    Dictionary<string, string> properties = GetProperties(settings);
                    List<Document> documents = _client.FindDocuments(loginSettings, _category.ID, properties);

                    if (documents.Count == 0)
                    {
                        return false;
                    }
                    // When several documents match, the first one returned is used.
                    docNo = documents[0].DocNo;
                }

                GetDocumentStreamResponse response = _client.GetDocumentStream(loginSettings, new GetDocumentStreamParams()
                {
                    DocNo = docNo
                });

                // Path.GetFileName removes any folder part from the server's file name, so the
                // file lands directly in localFolderPath. WriteAllBytes replaces an existing file
                // with the same name.
                string fullPath = Path.Combine(localFolderPath, Path.GetFileName(response.FileName));

                File.WriteAllBytes(fullPath, response.FileData);

                return true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("ThereforeProxy.DownloadFile", ex);
                throw ObbenixException.FromException(ex);
            }
        }
        #endregion
        # region UploadFile
        public override bool UploadFile(string localFilePath, string targetFileName, bool withReplace, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            try
            {
                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;
                ThereforeProxySettings settings = fileProxySettings as ThereforeProxySettings;
                InitProxy(loginSettings, settings);
                Dictionary<string, string> properties = GetProperties(settings);

                // Creates a new document in the selected category from the local file and its
                // properties. It does not look for an existing document first.
                CreateDocumentParams queryParams = new CreateDocumentParams(_category, localFilePath, properties);

                _client.CreateDocument(loginSettings, queryParams);

                return true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("ThereforeProxy.UploadFile", ex);
                throw ObbenixException.FromException(ex);
            }
        }
        #endregion
        # region ChangeFile
        public override bool ChangeFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, string newFileName, IFileProxySettings newFileProxySettings, INetClient netClient)
        {
            try
            {
                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;

                ThereforeProxySettings settings = fileProxySettings as ThereforeProxySettings;
                ThereforeProxySettings newSettings = newFileProxySettings as ThereforeProxySettings;
                // The category and caption map come from the old settings. The field names in
                // newSettings are therefore matched against that same category.
                InitProxy(loginSettings, settings);

                if (!int.TryParse(settings.FileID, out int docNo))
                {
                    Dictionary<string, string> properties = GetProperties(settings);
                    List<Document> documents = _client.FindDocuments(loginSettings, _category.ID, properties);

                    if (documents.Count == 0)
                    {
                        return false;
                    }
                    docNo = documents[0].DocNo;
                }


                // The document is read to get its current IndexData, which the update request
                // carries along with the new properties.
                GetDocumentResponse response = _client.GetDocument(loginSettings, new GetDocumentParams()
                {
                    DocNo = docNo
                });

                // Fields in the new settings that are empty are skipped by GetProperties and do
                // not appear in the update. Fields marked '<IsNull>' are sent as an empty string.
                Dictionary<string, string> props = GetProperties(newSettings);

                UpdateDocumentParams queryParams = new UpdateDocumentParams(docNo, _category, props, response.IndexData);

                _client.UpdateDocument(loginSettings, queryParams);

                return true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("ThereforeProxy.ChangeFile", ex);
                throw ObbenixException.FromException(ex);
            }
        }
        #endregion
        # region DeleteFile
        public override bool DeleteFile(string targetFileName, ISettings generalSettings, IFileProxySettings fileProxySettings, INetClient netClient)
        {
            try
            {
                ThereforeLoginSettings loginSettings = generalSettings as ThereforeLoginSettings;
                ThereforeProxySettings settings = fileProxySettings as ThereforeProxySettings;
                InitProxy(loginSettings, settings);

                if (!int.TryParse(settings.FileID, out int docNo))
                {
                    Dictionary<string, string> properties = GetProperties(settings);
                    List<Document> documents = _client.FindDocuments(loginSettings, _category.ID, properties);

                    if (documents.Count == 0)
                    {
                        return false;
                    }
                    docNo = documents[0].DocNo;
                }

                // The document number is resolved the same way as in DownloadFile before the
                // delete request is sent.
                DeleteDocumentParams queryParams = new DeleteDocumentParams()
                {
                    DocNo = docNo

                };

                _client.DeleteDocument(loginSettings, queryParams);

                return true;
            }
            catch (Exception ex)
            {
                TzTypesSettings.LogException("ThereforeProxy.DeleteFile", ex);
                throw ObbenixException.FromException(ex);
            }
        }
        #endregion

        /// <summary>
        /// A ListID that is not a valid Guid, or a Guid that matches no loaded category, throws.
        /// Each operation therefore fails before any document call is made.
        /// </summary>
        private void InitProxy(ThereforeLoginSettings loginSettigns, ThereforeProxySettings proxySettings)
        {
            if (_categories == null)
            {
                _categories = _client.GetCategories(loginSettigns);
            }

            if (proxySettings != null)
            {
                if (!Guid.TryParse(proxySettings.ListID, out Guid categoryGuid))
                {
                    throw new Exception("Category is empty");
                }

                _category = _categories.Where(c => c.Guid == categoryGuid).FirstOrDefault();
                if (_category == null)
                {
                    throw new Exception("Category not found");
                }

                // ToDictionary throws when two kept fields share a caption.
                _dictCategoryFields = _category.CategoryFields.ToDictionary(c => c.Caption, c => c);
                FillFieldIDs(proxySettings);
            }
        }

        /// <summary>
        /// Writes field IDs into the settings in place, by matching each FieldName against the
        /// captions of the current category.
        /// </summary>
        private void FillFieldIDs(ThereforeProxySettings proxySettings)
        {
            foreach (FieldValue fieldValue in proxySettings.FieldValues)
            {
                if (_dictCategoryFields.ContainsKey(fieldValue.FieldName))
                {
                    fieldValue.FieldID = _dictCategoryFields[fieldValue.FieldName].FieldID;
                }
                else
                {
                    // A name with no matching caption gets a null ID, and GetProperties then skips
                    // that field.
                    fieldValue.FieldID = null;
                }
            }
        }

        /// <summary>
        /// Builds a dictionary from field ID to value. For example, Amount (ID "3", value "10"),
        /// Note (ID "4", value "&lt;IsNull&gt;") and an unmatched field give {"3":"10","4":""}, or
        /// "4":"EMPTY" when emptyValue is "EMPTY". Fields with an empty value are left out.
        /// </summary>
        private Dictionary<string, string> GetProperties(ThereforeProxySettings settings, string emptyValue = null)
        {
            FillFieldIDs(settings);

            Dictionary<string, string> properties = new Dictionary<string, string>();
            foreach (FieldValue fieldValue in settings.FieldValues)
            {
                if (string.IsNullOrEmpty(fieldValue.FieldID))
                {
                    continue;
                }

                if (fieldValue.Value == "<IsNull>")
                {
                    properties[fieldValue.FieldID] = emptyValue ?? string.Empty;
                }
                else if (!string.IsNullOrEmpty(fieldValue.Value))
                {
                    properties[fieldValue.FieldID] = fieldValue.Value;
                }
            }
            return properties;
        }
    }
}
