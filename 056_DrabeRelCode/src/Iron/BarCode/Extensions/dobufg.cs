/*
 * Caches a per-machine, per-project status record whose Response holds one of two static marker
 * strings: ukokay when built as valid, ukokaz otherwise. The constructor copies identity fields
 * from a dobugp context, picks the marker from isValid, stamps djtcuy with the timestamp and saves
 * the xjkbaz() checksum. The xheuoa property reports true only for a record whose checksum still
 * matches and that carries ukokay. The ullkmu property decides whether the cached record counts as
 * stale, and upohdr loads a record by a key built from the same machine and project ids.
 */
using System;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
    [dobugt("DevStatus")]
    [dobugu(false)]
    internal class dobufg : dobugs<dobufg>
    {
        /// <summary>
        /// Number of seconds added to djtcuz when ullkmu judges a record that has no definite
        /// response; set in the static constructor.
        /// </summary>
        private static readonly int cacheLifetimeSeconds;
        public static readonly string ukokay;
        public static readonly string ukokaz;
        [JsonProperty("MachineId")]
        public string ullkmp
        {
            get
            {
                return machineId;
            }
            set
            {
                machineId = value;
            }
        }
        private string machineId;
        [JsonProperty("ProjectId")]
        public string ullkmq
        {
            get
            {
                return projectId;
            }
            set
            {
                projectId = value;
            }
        }
        private string projectId;
        [JsonProperty("Location")]
        public string ullkmr
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        private string location;
        [JsonProperty("Response")]
        public string ullkms
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
            }
        }
        private string response;
        /// <summary>
        /// Key joins the machine id and project id with a lookup separator; upohdr builds its
        /// lookup key from the same two context values.
        /// </summary>
        [JsonIgnore]
        public override string xheuob => ullkmp + dobulm.cqlxam(57421) + ullkmq;
        /// <summary>
        /// With no djtcuz the result is a constant flag. A ukokay response defers to djtcve, and
        /// any other response that is non-null and not ukokaz gives the constant flag. A null or
        /// ukokaz response falls to a time check, which is true once djtcuz plus
        /// cacheLifetimeSeconds is earlier than the current UTC time.
        /// </summary>
        [JsonIgnore]
        public override bool ullkmu
        {
            get
            {
                if (djtcuz.HasValue)
                {
                    if (ullkms != null && ullkms != ukokaz)
                    {
                        if (ullkms == ukokay)
                        {
                            return djtcve;
                        }
                        return dobuln.cqlxap(0) != 0;
                    }
                    DateTime? expiry = djtcuz?.AddSeconds(cacheLifetimeSeconds);
                    return expiry < DateTime.UtcNow;
                }
                return dobuln.cqlxap(0) != 0;
            }
        }
        /// <summary>
        /// Requires every checksum input to be present and the saved checksum to equal a freshly
        /// computed one. A partial or altered record gets the constant fallback and its Response is
        /// never examined.
        /// </summary>
        [JsonIgnore]
        public override bool xheuoa
        {
            get
            {
                if (!string.IsNullOrEmpty(djtcuw)
                        && !string.IsNullOrEmpty(ullkms)
                        && !string.IsNullOrEmpty(djtcux)
                        && djtcuy.HasValue
                        && !string.IsNullOrEmpty(djtcva)
                        && djtcva == xjkbaz())
                {
                    return ullkms == ukokay;
                }

                return dobuln.cqlxap(1) != 0;
            }
        }
        public dobufg()
        {
        }
        public dobufg(dobugp context, bool isValid, string token, DateTime timestamp, string location = null)
        {
            djtcuw = context.ysgfuy;
            ullkmp = context.skvwes;
            ullkmq = context.skvweu;
            ullkmr = location ?? context.skvwew;
            ullkms = (isValid ? ukokay : ukokaz);
            djtcux = token;
            djtcuy = timestamp;
            djtcva = xjkbaz();
        }
        /// <summary>
        /// Puts seven fields into format-argument slots chosen by constants and formats them with a
        /// stored format string before hashing. The slot order must stay in step with that format
        /// string, and a null djtcuz formats as empty text.
        /// </summary>
        public override string xjkbaz()
        {
            string format = dobulm.cqlxam(57426);
            object[] values = new object[dobuln.cqlxap(45)];
            values[dobuln.cqlxap(1)] = djtcuw;
            values[dobuln.cqlxap(0)] = ullkms;
            values[dobuln.cqlxap(2)] = djtcux;
            values[dobuln.cqlxap(4)] = ullkmp;
            values[dobuln.cqlxap(3)] = ullkmq;
            values[dobuln.cqlxap(47)] = djtcuy;
            values[dobuln.cqlxap(46)] = djtcuz;
            string text = string.Format(format, values);
            return dobufn.xcxlkr(text);
        }
        internal static dobufg upohdr(string cachePath, dobugp context) => xjkbah(cachePath, $"{context.skvwes}{dobulm.cqlxam(57532)}{context.skvweu}");
        /// <summary>
        /// Fills the static readonly lifetime and marker strings from the lookup tables before any
        /// instance reads them.
        /// </summary>
        static dobufg()
        {
            cacheLifetimeSeconds = dobuln.cqlxap(1077);
            ukokay = dobulm.cqlxam(57494);
            ukokaz = dobulm.cqlxam(57490);
        }
    }
}
