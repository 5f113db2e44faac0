/*
 * Holds a signed list of API usage records for one machine and project, stored as a document whose
 * Id is a date string. The constructor fills the owner, tag and records, then signs them. IsValid
 * recomputes the signature from the same fields, so changing any of them afterwards makes the
 * document invalid until Signature is set again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [Document("ApiUsage")]
    [Cache(true)]
    internal class ApiUsage:Document<ApiUsage>
    {
        /// <summary>
        /// Uses format yyyyMMdd from local time, so every instance created on the same local day
        /// gets the same Id.
        /// </summary>
        private string _timestampUTCKnownBehavior = DateTime.Now.ToString("yyyyMMdd");


        [JsonProperty("ApiUsageDataList")]
        public List<ApiUsageData> apiUsageData { get; set; }

        public ApiUsage() { }

        public ApiUsage(string machineId, string projectId, List<ApiUsageData> apiUsageData)  
        {
            _timestampUTCKnownBehavior = DateTime.Now.ToString("yyyyMMdd");
            OwnerId = machineId;
            Tag = projectId;
            this.apiUsageData = apiUsageData;
            // This must stay last because the signature covers the fields assigned above.
            Signature = Signator();
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                return
                    !string.IsNullOrEmpty(OwnerId) &&
                    !string.IsNullOrEmpty(Tag) &&
                    apiUsageData != null && apiUsageData.Count > 0 &&
                    Signature != null && Signature == Signator();
            }
        }
        [JsonIgnore]
        public override string Id
        {
            get
            {
                return _timestampUTCKnownBehavior;
            }
            set
            {
                _timestampUTCKnownBehavior = value;
            }
        }

        public override string Signator()
        {            
            var src = new StringBuilder();

            // Each record adds only RAMUsage and CompletionDate to the signature, in list order,
            // so reordering the list also changes the result.
            if(apiUsageData != null) 
            { 
                foreach (var item in apiUsageData)
                {
#pragma warning disable CS8602 // Dereference of a possibly null reference.
                    src.Append(item.RAMUsage); 
                    src.Append(item.CompletionDate);
#pragma warning restore CS8602 // Dereference of a possibly null reference.
                }
            }

            src.Append(OwnerId);
            src.Append(Tag);
            src.Append(ExpiresUtc);
            src.Append(Retry);

            return StringHelpers.Encode(src.ToString());
        }        
    }
}
