using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Represents an API error response.
    /// </summary>
    class rnfeqo // ApiError
    {
        /// <summary>
        /// Null when the reply omits SendData.
        /// </summary>
        private int? lwxbmb;
        private string lwxbmc;
        private string lwxbmd;
        
        /// <summary>
        /// If the request should resend data.
        /// </summary>
        [JsonProperty("SendData")]
        public int? tcqrwm { get => lwxbmb; set => lwxbmb = value; }

        /// <summary>
        /// Error message.
        /// </summary>
        [JsonProperty("Message")]
        public string tcqrwn { get => lwxbmc; set => lwxbmc = value; }

        /// <summary>
        /// Error location.
        /// </summary>
        [JsonProperty("Location")]
        public string tcqrwo { get => lwxbmd; set => lwxbmd = value; }
    }
}
