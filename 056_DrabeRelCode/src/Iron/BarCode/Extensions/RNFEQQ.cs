/*
 * Models the JSON reply from a key check: key validity, subscription state, blocked and overuse
 * flags, a message, and nested key and overuse data. trostw parses the reply, and trostx builds a
 * readable summary. trostx calls the private helpers to add key details and the verification
 * message, and falls back to indented JSON when nothing was added.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    class rnfeqq //ApiResponse
    {
        private bool? flgide;
        private string flgidf;
        private bool? flgidg;
        private rnfere flgidh;
        private bool flgidi;
        private bool flgidj;
        private rnferf flgidk;

        /// <summary>
        /// A read-only copy of ygjvyi that is written out under "SubStatus". It has no setter, so a
        /// "SubStatus" value in incoming JSON is not stored.
        /// </summary>
        [JsonProperty("SubStatus")]
        public bool? ygjvyh => ygjvyi;

        [JsonProperty("SubscriptionIsActive")]
        public bool? ygjvyi { get => flgide; set => flgide = value; }

        [JsonProperty("Message")]
        public string ygjvyj { get => flgidf; set => flgidf = value; }

        [JsonProperty("KeyIsValid")]
        public bool? ygjvyk { get => flgidg; set => flgidg = value; }

        [JsonProperty("KeyData")]
        public rnfere ygjvyl { get => flgidh; set => flgidh = value; }

        [JsonProperty("KeyIsBlocked")]
        public bool ygjvym { get => flgidi; set => flgidi = value; }

        [JsonProperty("KeyIsOverused")]
        public bool ygjvyn { get => flgidj; set => flgidj = value; }

        [JsonProperty("KeyOveruseData")]
        public rnferf ygjvyo { get => flgidk; set => flgidk = value; }

        public static rnfeqq trostw(string xrmirj)
        {
            try
            {
                // Only JsonReaderException is caught and logged. Other failures, such as a type
                // mismatch during conversion, still propagate to the caller.
                return JsonConvert.DeserializeObject<rnfeqq>(xrmirj);
            }
            catch (JsonReaderException e)
            {
                Logger.Log("ApiResponse exception caught: " + e.Message + Environment.NewLine + Environment.NewLine, ConsoleColor.DarkYellow);
                return null;
            }
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public string trostx()
        {
            var builder = new StringBuilder();

            // IsValid
            if (ygjvyk.HasValue)
            {
                // The key text is added only when KeyIsValid is present. Key and raw data follow
                // only when it is true.
                builder.Append(ygjvyk.Value ? "Key Is Valid" : "Key Is Invalid");

                if (ygjvyk.Value)
                {
                    // Appends NullableData
                    trosty(builder);

                    // Appends RawData
                    trostz(builder);
                }
            }

            // SubIsActive
            if (ygjvyi.HasValue)
            {
                builder.AppendLine($"Subscription Is {(ygjvyi.Value ? "" : "In")}Active.");

                // An inactive subscription adds the verification message. A null
                // SubscriptionIsActive adds nothing for the subscription.
                if (ygjvyi.Value == false)
                {
                    trosua(builder);
                }
            }

            // When both nullable flags are null, the builder stays empty and the whole response is
            // returned as indented JSON instead.
            if (builder.Length <= 1)
                return ToString();
            else
                return builder.ToString();
        }

        /// <summary>
        /// Appends data found in ApiResponse.KeyData
        /// </summary>
        private void trosty(StringBuilder xrmirj)
        {
            // Appends NullableData
            if (ygjvyl != null)
            {
                // Permanence is read from ygjvyl.wlbpdx. If that is true, both the key type and
                // the status print "Permanent".
                xrmirj.Append(
                    $"Key Is {(ygjvyl.wlbpdx ? "Permanent" : "Expiring")}. Status is {(ygjvyl.wlbpdx ? "Permanent" : ygjvym ? "Blocked" : "Permanent"
                    )}.");

                xrmirj.Append(ygjvym
                    ? " Key Is Blocked."
                    : " Key Is Not Blocked.");
            }
            else
            {
                // With no KeyData, the key is reported as blocked if the blocked flag is set, and
                // as expired otherwise.
                xrmirj.Append(ygjvym ? "Key Is Blocked." : "Key Is Expired.");
            }

            // IsBlocked
            if (ygjvym)
            {
                // A blocked key also gets the server's message. If the subscription is inactive as
                // well, trostx adds that message a second time.
                trosua(xrmirj);
            }
        }

        /// <summary>
        /// Appends data found in ApiResponse.RawData
        /// </summary>
        private void trostz(StringBuilder xrmirj, bool xrmirk = false)
        {
            xrmirj.AppendLine();
            xrmirj.AppendLine("Key details:");
            // The flag is passed to ygjvyl.pleosn. A null KeyData appends an empty line after the
            // heading.
            xrmirj.AppendLine(ygjvyl?.pleosn(xrmirk));
        }

        /// <summary>
        /// Appends data found in ApiResponse.Message
        /// </summary>
        private void trosua(StringBuilder xrmirj)
        {
            xrmirj.AppendLine();
            xrmirj.AppendLine("Verification Message:");
            // The message is wrapped in quotes. A null message prints as "".
            xrmirj.AppendLine($"\"{ygjvyj}\"");
        }
    }
}
