/*
 * Uploads one scanned document to a web archive endpoint and reports how it went. UploadDocument
 * builds a form-urlencoded body from the document's data, metadata, type and reference. It posts
 * the body to the "api/archive/documents" path under the "weburl" application setting, blocking on
 * the asynchronous calls. Every outcome is reported three ways: a log entry, the errorMessage out
 * parameter, and the UploadComplete or ErrorComplete event.
 */
using Fusion.Inscribe.Scanning.Common;
using Fusion.Inscribe.Scanning.Console.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Fusion.Inscribe.Scanning.Console.Helpers
{
    public class InscribeAPI
    {
        /// <summary>
        /// Each logging helper below replaces this with LoggerHelper.Instance() before writing, so
        /// this initial object is used by nothing but those overwrites.
        /// </summary>
        LoggerHelper loggerHelper = new LoggerHelper();

        #region Public Events Generic, centralized event handling

        public event EventHandler UploadComplete;
        public event EventHandler ErrorComplete;

        #endregion



        /// <summary>
        /// Returns nothing; the caller learns the result from errorMessage or from the events,
        /// which fire synchronously on the calling thread before this method returns.
        /// </summary>
        public void UploadDocument(string url, DocumentUploadData document, out string errorMessage)
        {
            // Stays empty on success, so an empty string after the call means the server accepted
            // the upload.
            errorMessage = string.Empty;
            LogDebug("Uploading document " + document.Document.DocumentRef);
            try
            {
                // Submit post
                using (HttpClient httpClient = new HttpClient())
                {
                    // Each pair becomes an encoded "key=value" item. For example, parentRef "A
                    // B&C" is sent as "parentRef=A+B%26C", so spaces and ampersands in a value
                    // cannot break the field list.
                    KeyValuePair<string, string>[] multiformcontent = new KeyValuePair<string, string>[] {new KeyValuePair<string, string>("document",document.Data),
                                                                                                          new KeyValuePair<string, string>("metaData", document.MetaData),
                                                                                                          new KeyValuePair<string, string>("parentType", document.Document.DocumentType),
                                                                                                          new KeyValuePair<string, string>("parentRef", document.Document.DocumentRef)};
                    // Url encode each key and value, joined by an equals sign
                    IEnumerable<string> keyValues = multiformcontent.Select(a => WebUtility.UrlEncode(a.Key) + "=" + WebUtility.UrlEncode(a.Value));                    

                    // Then the key pairs are joinded by ampersands
                    StringContent theContent = new StringContent(string.Join("&", keyValues), null, "application/x-www-form-urlencoded");

                    // The setting is joined to "/api/archive/documents" with a single slash, so a
                    // value "X" posts to "X/api/archive/documents".
                    string webUrl = ConfigurationManager.AppSettings.Get("weburl");
                    // .Result blocks until the response arrives, and a failure inside PostAsync
                    // surfaces as an AggregateException that the catch below handles.
                    HttpResponseMessage response = httpClient.PostAsync(new Uri(string.Format("{0}/api/archive/documents", webUrl)), theContent).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = response.Content.ReadAsStringAsync().Result;
                        LogDebug("Uploaded document. Result " + responseContent);
                        // ID is always empty here; isValid true marks success to subscribers.
                        this.OnUploadComplete(new UploadCompleteEventArgs { ID = "", isValid = true });
                    }
                    else
                    {
                        // A non-success status does not throw: the reason phrase goes to the log,
                        // the out parameter and ErrorComplete alike.
                        LogError("UploadDocument has failed. Error in UploadDocument method. Reason: " + response.ReasonPhrase);
                        errorMessage = response.ReasonPhrase;
                        this.OnErrorComplete(new ErrorCompleteEventArgs { Message = response.ReasonPhrase });
                    }
                }
            }
            catch (Exception ex)
            {
                // Also catches exceptions thrown by UploadComplete subscribers, since they run
                // inside this try. A throwing handler therefore causes ErrorComplete to fire after
                // UploadComplete.
                LogError(ex, "Upload document has failed. Exception in UploadDocument method.");
                errorMessage = ex.Message;
                OnErrorComplete(new ErrorCompleteEventArgs { Message = ex.Message });
            }
        }

        private void LogError(Exception ex, string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Error, ex, message);
        }

        private void LogError(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Error, message);
        }

        private void LogDebug(string message)
        {
            loggerHelper = LoggerHelper.Instance();
            loggerHelper.WriteLog(LogLevel.Debug, message);
        }

        /// <summary>
        /// Error Complete event dispatch
        /// </summary>
        /// <param name="e"></param>
        public void OnErrorComplete(ErrorCompleteEventArgs e)
        {
            // Public, so callers can raise ErrorComplete themselves. With no subscribers, the
            // null-conditional call does nothing.
            ErrorComplete?.Invoke((this), e);
        }

        /// <summary>
        /// Upload Complete event dispatch
        /// </summary>
        /// <param name="e"></param>
        private void OnUploadComplete(UploadCompleteEventArgs e)
        {
            UploadComplete?.Invoke((this), e);
        }
    }
}
