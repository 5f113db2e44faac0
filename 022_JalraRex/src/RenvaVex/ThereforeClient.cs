/*
 * Wraps the Therefore HTTP endpoints as blocking method calls that send and receive JSON. Every
 * public method follows the same steps: make sure the shared HttpClient exists, serialize the
 * parameters, POST them to an endpoint named after the operation, and wait on the reply. A
 * successful reply is deserialized into the response type, and any other status turns the response
 * body into a thrown ThereforeException. FindDocuments and GetCategories add no HTTP code of their
 * own; they combine the lower-level calls into document lists and category lists with their
 * fields.
 */
using Therefore;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using TelbeNix;
using IxtaVik;

namespace RenvaVex
{
    public class ThereforeClient
    {
        /// <summary>
        /// CheckHttpClient creates this once and then reuses it. The URL, credentials and tenant
        /// from the first call therefore stay in effect, even when later calls pass different
        /// loginSettings.
        /// </summary>
        private HttpClient _httpClient;

        # region GetConnectionToken
        /// <summary>
        /// Posts an empty JSON object '{}' and returns only the Token field of the reply.
        /// </summary>
        public string GetConnectionToken(ThereforeLoginSettings loginSettings)
        {
            CheckHttpClient(loginSettings);

            StringContent stringContent = new StringContent("{}", Encoding.UTF8, "application/json");

            // Each request blocks on .Result, so every method here is synchronous. A transport
            // failure therefore surfaces as an AggregateException, not as a ThereforeException.
            HttpResponseMessage response = _httpClient.PostAsync("GetConnectionToken", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            // The body is read before the status is checked. This lets a failing reply pass its
            // error text to ThereforeException.FromContent.
            if (response.IsSuccessStatusCode)
            {
                ConnectionToken token = JsonConvert.DeserializeObject<ConnectionToken>(content);
                return token.Token;
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        # endregion

        # region GetObjects
        public GetObjectsResponse GetObjects(ThereforeLoginSettings loginSettings, GetObjectsParams objParams)
        {
            CheckHttpClient(loginSettings);

            // Serialize leaves out null properties, so optional parameters that are not set never
            // appear in the request body.
            string obj = Serialize(objParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("GetObjects", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<GetObjectsResponse>(content);
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        # endregion

        # region GetCategoryInfo
        public GetCategoryInfoResponse GetCategoryInfo(ThereforeLoginSettings loginSettings, GetCategoryInfoParams objParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(objParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("GetCategoryInfo", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<GetCategoryInfoResponse>(content);
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        # endregion

        # region ExecuteSingleQuery
        public QueryResult ExecuteSingleQuery(ThereforeLoginSettings loginSettings, ExecuteSingleQuery query)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(query);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("ExecuteSingleQuery", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (response.IsSuccessStatusCode)
            {
                // The reply wraps the result, and only its inner QueryResult is returned.
                ExecuteSingleQueryResponse result = JsonConvert.DeserializeObject<ExecuteSingleQueryResponse>(content);
                return result.QueryResult;
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        # region GetDocument
        public GetDocumentResponse GetDocument(ThereforeLoginSettings loginSettings, GetDocumentParams queryParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(queryParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("GetDocument", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<GetDocumentResponse>(content);
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        # region GetDocumentStream
        public GetDocumentStreamResponse GetDocumentStream(ThereforeLoginSettings loginSettings, GetDocumentStreamParams queryParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(queryParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("GetDocumentStream", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<GetDocumentStreamResponse>(content);
            }
            else
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        # region CreateDocument
        /// <summary>
        /// The create, update and delete calls return nothing. Their reply body is used only to
        /// build the exception when the status is not a success.
        /// </summary>
        public void CreateDocument(ThereforeLoginSettings loginSettings, CreateDocumentParams queryParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(queryParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("CreateDocument", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        # region UpdateDocument
        public void UpdateDocument(ThereforeLoginSettings loginSettings, UpdateDocumentParams queryParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(queryParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("UpdateDocument", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        # region DeleteDocument
        public void DeleteDocument(ThereforeLoginSettings loginSettings, DeleteDocumentParams queryParams)
        {
            CheckHttpClient(loginSettings);

            string obj = Serialize(queryParams);
            StringContent stringContent = new StringContent(obj, Encoding.UTF8, "application/json");

            HttpResponseMessage response = _httpClient.PostAsync("DeleteDocument", stringContent).Result;
            string content = response.Content.ReadAsStringAsync().Result;

            if (!response.IsSuccessStatusCode)
            {
                throw ThereforeException.FromContent(content);
            }
        }
        #endregion

        #region FindDocuments
        /// <summary>
        /// Turns each metadata entry into one query condition, with the key as the field number or
        /// name and the value as the condition string. For example, {"12": "INV-7"} gives one
        /// condition on field "12". Empty metadata sends a query with no conditions. The HTTP
        /// client is set up inside ExecuteSingleQuery.
        /// </summary>
        public List<Document> FindDocuments(ThereforeLoginSettings loginSettings, int categoryNo, IDictionary<string, string> metadata)
        {
            List<Condition> conditions = new List<Condition>();
            foreach (string key in metadata.Keys)
            {
                conditions.Add(new Condition()
                {
                    FieldNoOrName = key,
                    ConditionString = metadata[key]
                });
            }

            ExecuteSingleQuery query = new ExecuteSingleQuery(categoryNo, conditions.ToArray());
            QueryResult result = ExecuteSingleQuery(loginSettings, query);

            List<Document> documentResult = new List<Document>();
            // All rows share result.Columns. Each Document pairs those columns with its own DocNo
            // and IndexValues.
            foreach (ResultRow row in result.ResultRows)
            {
                documentResult.Add(new Document(row.DocNo, result.Columns, row.IndexValues));
            }
            return documentResult;
        }
        #endregion

        #region GetCategories
        /// <summary>
        /// Lists category objects through GetObjects with Flags 1. It then makes one
        /// GetCategoryInfo request per category to attach the fields, so the number of requests
        /// grows with the number of categories.
        /// </summary>
        public List<Category> GetCategories(ThereforeLoginSettings loginSettings)
        {
            List<Item> allCategories = GetObjects(loginSettings, new GetObjectsParams()
            {
                Type = CategoryType.CategoryObject,
                Flags = 1
            }).ItemList;
            List<Category> listCategories = allCategories.Select(i =>
            {
                return new Category
                {
                    ID = i.ID,
                    Name = i.Name,
                    FolderNo = i.FolderNo,
                    Guid = i.Guid
                };
            }).ToList();

            foreach (Category category in listCategories)
            {
                GetCategoryInfoResponse categoryInfo = GetCategoryInfo(loginSettings, new GetCategoryInfoParams() { CategoryNo = category.ID });
                // Only fields whose FieldType is 1 are kept. Any other field is invisible to
                // callers that look up fields by caption.
                category.CategoryFields = categoryInfo.CategoryFields.Where(c => c.FieldType == 1).ToList();
            }
            return listCategories;
        }
        #endregion

        # region CheckHttpClient
        /// <summary>
        /// Only the first call builds and configures the client. Later calls return at once,
        /// whatever settings they pass.
        /// </summary>
        private void CheckHttpClient(ThereforeLoginSettings loginSettings)
        {
            if (_httpClient == null)
            {
                _httpClient = new HttpClient();
                // Relative endpoint names resolve against BaseAddress. With a base path ending in
                // '/api/', 'GetObjects' becomes '/api/GetObjects'; without the trailing slash, the
                // 'api' segment would be replaced.
                _httpClient.BaseAddress = new Uri(TzIxtaVikHelper.BeSureEndsWith(loginSettings.Url, "/"));
                // This is HTTP Basic authentication: 'user:password' is encoded as UTF-8 and then
                // Base64, and sent on every request as a default header.
                string authInfo = loginSettings.UserName + ":" + loginSettings.Password;
                authInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(authInfo));
                _httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + authInfo);
                // The TenantName header is added only when the setting is not blank.
                if (!string.IsNullOrWhiteSpace(loginSettings.TenantName))
                {
                    _httpClient.DefaultRequestHeaders.Add("TenantName", loginSettings.TenantName);
                }
            }
        }
        #endregion

        # region Serialize
        /// <summary>
        /// Null properties are omitted. Dates are written in the Microsoft JSON form
        /// '\/Date(milliseconds)\/' instead of ISO 8601.
        /// </summary>
        private string Serialize<T>(T obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
            });
        }
        #endregion
    }
}
