using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// JSON settings reply. SendData is nullable, so a missing field stays null rather than
    /// becoming 0.
    /// </summary>
    internal class MyNuGetSettings
    {
        [JsonProperty("SendData")]
        public int? SendData
        {
            get
            {
                return this.sendData;
            }
            set
            {
                this.sendData = value;
            }
        }
        [JsonProperty("Message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        [JsonProperty("Location")]
        public string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }
        private int? sendData;
        private string message;
        private string location;
    }
}
