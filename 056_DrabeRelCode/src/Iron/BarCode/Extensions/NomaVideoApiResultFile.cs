using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// One entry in a file listing reply.
    /// </summary>
    internal class NomaVideoApiResultFile
    {
        [JsonProperty("id")]
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        [JsonProperty("title")]
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }
        private string id;
        private string title;
    }
}
