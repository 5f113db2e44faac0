/*
 * Holds descriptive license details as five string properties, each tied by a Json.NET
 * JsonProperty attribute to a JSON key of the same name, and ToString renders the object as a
 * compact JSON object. The properties are plain get/set wrappers over private fields, so
 * deserialization fills them through the setters and nothing is validated.
 */
namespace Iron.BarCode.Extensions
{
    internal class LicenseInfo
    {
        string productName;
        [Newtonsoft.Json.JsonProperty("ProductName")]
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }
        string customerInfo;
        [Newtonsoft.Json.JsonProperty("CustomerInfo")]
        public string CustomerInfo
        {
            get { return customerInfo; }
            set { customerInfo = value; }
        }
        string orderId;
        [Newtonsoft.Json.JsonProperty("OrderId")]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        /// <summary>
        /// LicenseType starts from a built-in default string rather than null, so an object created
        /// in code, or deserialized from JSON lacking that key, still reports a type.
        /// </summary>
        string licenseType = psscez.kwbmiq(2514);
        [Newtonsoft.Json.JsonProperty("LicenseType")]
        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }
        string expiryString;
        [Newtonsoft.Json.JsonProperty("ExpiryString")]
        public string ExpiryString
        {
            get { return expiryString; }
            set { expiryString = value; }
        }
        public override string ToString()
        {
            // Uses default Json.NET settings, so null fields are written as null and the output
            // stays on one line.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
