/*
 * Holds a list of usage records under a JSON key and guards the record with a checksum. The
 * four-argument constructor stores the identifier, token and list in inherited fields, then saves
 * xjkbaz() into djtcva. The xheuoa property later recomputes xjkbaz() and compares it with that
 * saved value. The cache key is a timestamp string taken when the object is created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
namespace Iron.BarCode.Extensions
{
    [dobugt("ApiUsage")]
    [dobugu(true)]
    internal class dobuff : dobugs<dobuff>
    {
        [JsonProperty("ApiUsageDataList")]
        public List<dobugo> lixgpq
        {
            get
            {
                return apiUsageDataList;
            }
            set
            {
                apiUsageDataList = value;
            }
        }
        private List<dobugo> apiUsageDataList;
        /// <summary>
        /// The checksum is compared only when the identifier and token are non-empty, the list is
        /// longer than a constant threshold and a checksum was saved; otherwise a fixed
        /// constant-derived flag is returned.
        /// </summary>
        [JsonIgnore]
        public override bool xheuoa
        {
            get
            {
                if (!string.IsNullOrEmpty(djtcuw) && !string.IsNullOrEmpty(djtcux) && (lixgpq != null) && (lixgpq.Count > dobuln.cqlxap(1)) && (djtcva != null))
                {
                    return djtcva == xjkbaz();
                }
                return dobuln.cqlxap(1) != 0;
            }
        }
        [JsonIgnore]
        public override string xheuob
        {
            get
            {
                return cacheKey;
            }
            set
            {
                cacheKey = value;
            }
        }
        /// <summary>
        /// Default key for instances created without arguments, as by deserialization; the
        /// four-argument constructor overwrites it using its own format string.
        /// </summary>
        private string cacheKey = DateTime.Now.ToString(dobulm.cqlxam(57444));
        public dobuff()
        {
        }
        public dobuff(string identifier, string token, List<dobugo> usageData)
        {
            cacheKey = DateTime.Now.ToString(dobulm.cqlxam(57464));
            djtcuw = identifier;
            djtcux = token;
            lixgpq = usageData;
            // Must run last, after every field that xjkbaz reads has been set.
            djtcva = xjkbaz();
        }
        /// <summary>
        /// Appends each record's yhiicp and yhiicq in list order, then djtcuw, djtcux, djtcuy and
        /// djtcuz, and hashes the text with dobufn.xcxlkr. Reordering the list changes the result,
        /// and a null list adds nothing.
        /// </summary>
        public override string xjkbaz()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (lixgpq != null)
            {
                using (List<dobugo>.Enumerator enumerator = lixgpq.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        dobugo current = enumerator.Current;
                        stringBuilder.Append(current.yhiicp);
                        stringBuilder.Append(current.yhiicq);
                    }
                }
            }

            stringBuilder.Append(djtcuw);
            stringBuilder.Append(djtcux);
            stringBuilder.Append(djtcuy);
            stringBuilder.Append(djtcuz);
            return dobufn.xcxlkr(stringBuilder.ToString());
        }
    }
}
