using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Contained within FileIORespond.Files
    /// </summary>
    class rnfeqs // FileIoFile
    {
        #region Fields
        /// <summary>
        /// File id used to fetch the uploaded file.
        /// </summary>
        private string amtcgb;
        private string amtcgc;
        #endregion
        #region Properties
        /// <summary>
        /// The File ID. Can be used to retrieve and access the file
        /// </summary>
        [JsonProperty("id")]
        public string hvbhfh { get => amtcgb; set => amtcgb = value; }

        /// <summary>
        /// The title of the file
        /// </summary>
        [JsonProperty("title")]
        public string hvbhfi { get => amtcgc; set => amtcgc = value; }
        #endregion
    }
}
