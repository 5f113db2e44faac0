/*
 * Caches a trial expiration date for one machine id and keys the entry by that id, or by an empty
 * string when the id is null. The copy constructor takes only the machine id from an existing
 * record, sets a new token and date, and computes the checksum last. The xheuoa property
 * recomputes that checksum to detect changes.
 */
using System;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
    [dobugt("TrialStatusCache")]
    [dobugu(true)]
    internal class dobufh : dobugs<dobufh>
    {
        [JsonProperty("MachineId")]
        public string xheuny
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
        [JsonProperty("TrialExpirationDate")]
        public DateTime? xheunz
        {
            get
            {
                return trialExpirationDate;
            }
            set
            {
                trialExpirationDate = value;
            }
        }
        private DateTime? trialExpirationDate;
        public override string xheuob => xheuny ?? "";
        public dobufh()
        {
        }
        public dobufh(dobufh source, string token, DateTime expirationDate)
        {
            xheuny = source.xheuny;
            djtcux = token;
            xheunz = expirationDate;
            djtcva = xjkbaz();
        }
        /// <summary>
        /// A record counts as intact only when it has a token, a date and a saved checksum equal to
        /// a freshly computed one; otherwise the constant fallback is returned.
        /// </summary>
        [JsonIgnore]
        public override bool xheuoa
        {
            get
            {
                if (!string.IsNullOrEmpty(djtcux) && xheunz.HasValue && !string.IsNullOrEmpty(djtcva))
                {
                    return djtcva == xjkbaz();
                }
                return dobuln.cqlxap(1) != 0;
            }
        }
        /// <summary>
        /// Four fields go into format slots chosen by constants; a null date or null djtcuz formats
        /// as empty text, so the record still hashes.
        /// </summary>
        public override string xjkbaz()
        {
            string format = dobulm.cqlxam(57503);
            object[] values = new object[dobuln.cqlxap(3)];
            values[dobuln.cqlxap(1)] = djtcux;
            values[dobuln.cqlxap(0)] = xheuny;
            values[dobuln.cqlxap(2)] = xheunz;
            values[dobuln.cqlxap(4)] = djtcuz;
            string text = string.Format(format, values);
            return dobufn.xcxlkr(text);
        }
    }
}
