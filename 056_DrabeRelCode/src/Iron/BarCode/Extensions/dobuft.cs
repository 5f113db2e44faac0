/*
 * A data object that holds a license key, a message, an optional date range and a block flag.
 * Newtonsoft.Json maps the named JSON fields onto these properties through JsonProperty.
 */
using System;
using Newtonsoft.Json;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions {
    internal class dobuft: dobufo
    {
        public dobuft()
        {
            // Sets the default from whether dobuln.cqlxap(0) is nonzero; Newtonsoft calls this
            // constructor first and then the setters, so an InternalBlockList value in the JSON
            // replaces it.
            internalBlockList = dobuln.cqlxap(0) != 0;
        }

        [JsonProperty("LicenseKey")]
        public string ysgfuy
        {
            get
            {
                return licenseKey;
            }

            set
            {
                licenseKey = value;
            }
        }

        [JsonProperty("Message")]
        public string ysgfuu
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Nullable, so a missing or null JSON value leaves it null; DateTo works the same way.
        /// </summary>
        [JsonProperty("DateFrom")]
        public DateTime? ysgfuv
        {
            get
            {
                return dateFrom;
            }

            set
            {
                dateFrom = value;
            }
        }

        [JsonProperty("DateTo")]
        public DateTime? ysgfuw
        {
            get
            {
                return dateTo;
            }

            set
            {
                dateTo = value;
            }
        }

        [JsonProperty("InternalBlockList")]
        public bool ysgfux
        {
            get
            {
                return internalBlockList;
            }

            set
            {
                internalBlockList = value;
            }
        }

        private string licenseKey;
        private string message;
        private DateTime? dateFrom;
        private DateTime? dateTo;
        private bool internalBlockList;
    }
}
