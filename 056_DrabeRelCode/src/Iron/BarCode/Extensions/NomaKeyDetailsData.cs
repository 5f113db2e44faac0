using System;
using Newtonsoft.Json;
using System.Text;
using IronSoftware;



namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Key status reply. Summary helpers turn it into readable text.
    /// </summary>
    internal class NomaKeyDetailsData
    {
        /// <summary>
        /// Read-only alias of SubscriptionIsActive. It has no setter, so it is never read from
        /// JSON, but ToString still writes it out.
        /// </summary>
        [JsonProperty("SubStatus")]
        public bool? SubStatus
        {
            get
            {
                return this.SubscriptionIsActive;
            }
        }
        [JsonProperty("SubscriptionIsActive")]
        public bool? SubscriptionIsActive
        {
            get
            {
                return this.subscriptionIsActive;
            }
            set
            {
                this.subscriptionIsActive = value;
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
        [JsonProperty("ErrorCode")]
        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }
        [JsonProperty("KeyIsValid")]
        public bool? KeyIsValid
        {
            get
            {
                return this.keyIsValid;
            }
            set
            {
                this.keyIsValid = value;
            }
        }
        [JsonProperty("KeyData")]
        public orrbdv KeyData
        {
            get
            {
                return this.keyData;
            }
            set
            {
                this.keyData = value;
            }
        }
        [JsonProperty("KeyIsBlocked")]
        public bool KeyIsBlocked
        {
            get
            {
                return this.keyIsBlocked;
            }
            set
            {
                this.keyIsBlocked = value;
            }
        }
        [JsonProperty("KeyIsOverused")]
        public bool KeyIsOverused
        {
            get
            {
                return this.keyIsOverused;
            }
            set
            {
                this.keyIsOverused = value;
            }
        }
        [JsonProperty("KeyOveruseData")]
        public orrbdw KeyOveruseData
        {
            get
            {
                return this.keyOveruseData;
            }
            set
            {
                this.keyOveruseData = value;
            }
        }
        
        /// <summary>
        /// Only JsonException is caught and logged. Other exceptions reach the caller.
        /// </summary>
        public static NomaKeyDetailsData FromJson(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<NomaKeyDetailsData>(json);
            }
            catch (JsonException ex)
            {
                Logger.Log("Deserialization of KeyDetailsData failed with: " + ex.Message, ConsoleColor.Yellow);
                return null;
            }
        }
        
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
        
        /// <summary>
        /// Validity text comes first, then subscription text. If neither field is present, the full
        /// indented JSON is returned.
        /// </summary>
        public string GetSummary()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (this.KeyIsValid != null)
            {
                stringBuilder.Append((bool)this.KeyIsValid ? "ValidKey" : "InvalidKey");
                if ((bool)this.KeyIsValid)
                {
                    this.AppendKeyStatus(stringBuilder);
                    this.AppendKeyDetails(stringBuilder, false);
                }
            }
            if (this.SubscriptionIsActive != null)
            {
                stringBuilder.AppendLine("LicenseSubscription" + (((bool)this.SubscriptionIsActive) ? "" : "Expired") + "!");
                // An expired subscription also appends the block message, even when the key is not
                // blocked.
                if (!(bool)this.SubscriptionIsActive)
                {
                    this.AppendBlockedMessage(stringBuilder);
                }
            }
            if (stringBuilder.Length <= 0)
            {
                return this.ToString();
            }
            return stringBuilder.ToString();
        }
        
        private void AppendKeyStatus(StringBuilder builder)
        {
            if (this.KeyData != null)
            {
                // Both the version label and the status depend on sbaviz. Blocking is only
                // reported when sbaviz is false.
                builder.Append("KeyIsFor" + (this.KeyData.sbaviz ? "Unlocked" : "Locked") + "Version" + " - " + (this.KeyData.sbaviz ? "Unlocked" : this.KeyIsBlocked ? "KeyIsBlocked" : "Unlocked"));
                builder.Append(this.KeyIsBlocked ? "!!!" : "");
            }
            else
            {
                builder.Append(this.KeyIsBlocked ? "KeyIsBlocked" : "");
            }
            if (this.KeyIsBlocked)
            {
                this.AppendBlockedMessage(builder);
            }
        }
        
        private void AppendKeyDetails(StringBuilder builder, bool isProduction = false)
        {
            builder.AppendLine();
            builder.AppendLine("KeyLicenseDetails");
            // Appends an empty line when KeyData is null.
            builder.AppendLine(this.KeyData?.xajhhi(isProduction));
        }
        
        private void AppendBlockedMessage(StringBuilder builder)
        {
            builder.AppendLine();
            builder.AppendLine("KeyIsBlockedMessage");
            builder.AppendLine("" + this.Message + "");
        }
        private bool? subscriptionIsActive;
        private string message;
        private string errorCode;
        private bool? keyIsValid;
        private orrbdv keyData;
        private bool keyIsBlocked;
        private bool keyIsOverused;
        private orrbdw keyOveruseData;
    }
}
