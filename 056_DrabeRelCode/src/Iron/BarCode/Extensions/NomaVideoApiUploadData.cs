using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Reply to an upload request. When Ok is false, Error is expected to explain why and
    /// FileId/UploadUrl may be null.
    /// </summary>
    internal class NomaVideoApiUploadData
    {
        [JsonProperty("ok")]
        public bool Ok
        {
            get
            {
                return this.ok;
            }
            set
            {
                this.ok = value;
            }
        }
        [JsonProperty("file_id")]
        public string FileId
        {
            get
            {
                return this.fileId;
            }
            set
            {
                this.fileId = value;
            }
        }
        [JsonProperty("upload_url")]
        public string UploadUrl
        {
            get
            {
                return this.uploadUrl;
            }
            set
            {
                this.uploadUrl = value;
            }
        }
        [JsonProperty("error")]
        public string Error
        {
            get
            {
                return this.error;
            }
            set
            {
                this.error = value;
            }
        }
        /// <summary>
        /// Any parse error returns null rather than throwing.
        /// </summary>
        public static NomaVideoApiUploadData FromJson(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<NomaVideoApiUploadData>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
        private bool ok;
        
        private string fileId;
        
        private string uploadUrl;
        
        private string error;
    }
}
