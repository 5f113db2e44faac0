// Client of the ELO archive's JSON web interface that EloProxy files documents through (masks,
// folders, search, upload, download, field values, delete), and the file and folder objects it
// returns. Like ThereforeClient, each call is a POST relative to the login's address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using TelbeNix;
using IxtaVik;

namespace RenvaVex
{
    /// <summary>A document or folder of the archive with the field values it is filed with.</summary>
    public class EloFile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsDir { get; set; }
        public DateTime? DateModified { get; set; }
        public EloMetadata Metadata { get; set; }
    }

    /// <summary>A folder of the archive (Info) and the entries directly below it.</summary>
    public class EloFolder
    {
        public EloFile Info { get; set; }
        public List<EloFile> Children { get; set; }
    }

    public class EloClient
    {
        /// <summary>
        /// Created by the first call that passes login settings and reused after it (UpdateMetadata
        /// passes none), so the first login fixes address, user and language of this instance.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>The masks (document types) of the archive with their fields.</summary>
        public List<EloMask> GetFileSettings(EloLoginSettings settings)
        {
            return Post<List<EloMask>>(settings, "GetMasks", new { });
        }

        /// <summary>The folder at the path ("/" is the archive's root), with its entries when includeChildren is set.</summary>
        public EloFolder GetFilesStructure(EloLoginSettings settings, string path, bool includeChildren)
        {
            return Post<EloFolder>(settings, "GetFolder", new { Path = path, IncludeChildren = includeChildren });
        }

        /// <summary>The documents whose field values (keyed by field name) equal all the given ones.</summary>
        public List<EloFile> FindFiles(EloLoginSettings settings, Dictionary<string, string> fields)
        {
            return Post<List<EloFile>>(settings, "FindDocuments", new { Fields = fields });
        }

        /// <summary>Files the local file as a new document of the mask below the folder parentId.</summary>
        public EloFile UploadFile(EloLoginSettings settings, string localFilePath, Dictionary<string, string> fields, EloMask mask, int parentId)
        {
            return Post<EloFile>(settings, "CreateDocument", new
            {
                ParentId = parentId,
                MaskId = mask.Id,
                Name = Path.GetFileName(localFilePath),
                Fields = fields,
                FileData = File.ReadAllBytes(localFilePath),
            });
        }

        /// <summary>Sets the field values of document id, filed under the mask.</summary>
        public void UpdateMetadata(Dictionary<string, string> fields, int id, EloMask mask)
        {
            Send(null, "UpdateMetadata", new { Id = id, MaskId = mask.Id, Fields = fields });
        }

        public void DeleteFile(EloLoginSettings settings, int id)
        {
            Send(settings, "DeleteDocument", new { Id = id });
        }

        /// <summary>Writes the content of document id to localFilePath.</summary>
        public void DownloadFile(EloLoginSettings settings, string localFilePath, int id)
        {
            File.WriteAllBytes(localFilePath, Send(settings, "GetDocumentContent", new { Id = id }).Content.ReadAsByteArrayAsync().Result);
        }

        private T Post<T>(EloLoginSettings settings, string function, object parameters)
        {
            return JsonConvert.DeserializeObject<T>(Send(settings, function, parameters).Content.ReadAsStringAsync().Result);
        }

        /// <summary>Posts the parameters as JSON; a reply that is not a success throws with the reply's text.</summary>
        private HttpResponseMessage Send(EloLoginSettings settings, string function, object parameters)
        {
            if (_httpClient == null)
            {
                if (settings == null)
                {
                    throw new InvalidOperationException("No login to the archive yet");
                }

                _httpClient = new HttpClient { BaseAddress = new Uri(TzIxtaVikHelper.BeSureEndsWith(settings.Url, "/")) };
                string authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(settings.UserName + ":" + settings.Password));
                _httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + authInfo);
                // The archive answers mask and field names in the login's language.
                if (!string.IsNullOrWhiteSpace(settings.Language))
                {
                    _httpClient.DefaultRequestHeaders.Add("Accept-Language", settings.Language);
                }
            }

            var content = new StringContent(JsonConvert.SerializeObject(parameters), Encoding.UTF8, "application/json");
            HttpResponseMessage response = _httpClient.PostAsync(function, content).Result;
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"{function}: {(int)response.StatusCode} {response.ReasonPhrase} {response.Content.ReadAsStringAsync().Result}".TrimEnd());
            }
            return response;
        }
    }
}
