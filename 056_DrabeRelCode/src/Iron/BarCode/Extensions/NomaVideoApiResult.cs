using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Reply to a file listing request. Files can be null when the reply omits it.
    /// </summary>
    internal class NomaVideoApiResult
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
        [JsonProperty("files")]
        public List<NomaVideoApiResultFile> Files
        {
            get
            {
                return this.files;
            }
            set
            {
                this.files = value;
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
        /// Any parse error returns null.
        /// </summary>
        public static NomaVideoApiResult FromJson(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<NomaVideoApiResult>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
        private bool ok;
        private List<NomaVideoApiResultFile> files;
        private string error;
    }
}
