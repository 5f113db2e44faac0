/*
 * A JSON-mapped license description whose ToString returns its serialized form.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    internal class LicenseInfo
    {
        private string productName;

        [JsonProperty("ProductName")]
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        private string customerInfo;

        [JsonProperty("CustomerInfo")]
        public string CustomerInfo
        {
            get { return customerInfo; }
            set { customerInfo = value; }
        }

        private string orderId;

        [JsonProperty("OrderId")]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        /// <summary>
        /// A payload that lacks LicenseType leaves this initializer value in place rather than
        /// null, because Newtonsoft only calls setters for keys that are present.
        /// </summary>
        private string licenseType = cntiij.hvdwhf(2275);

        [JsonProperty("LicenseType")]
        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        /// <summary>
        /// The expiry is kept as raw text and nothing here parses it into a date.
        /// </summary>
        private string expiryString;

        [JsonProperty("ExpiryString")]
        public string ExpiryString
        {
            get { return expiryString; }
            set { expiryString = value; }
        }

        public override string ToString()
        {
            // The output is compact JSON under the attribute names, with null properties included
            // as nulls under Newtonsoft's default settings.
            return JsonConvert.SerializeObject(this);
        }
    }
}
