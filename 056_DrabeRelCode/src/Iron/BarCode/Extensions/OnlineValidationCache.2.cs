/*
 * Holds one online validation result as a cache entry on the aieurg base, with properties
 * serialized by Json.NET under fixed names. The full constructor fills the fields and then stores
 * a hash of them computed by qojkwe. uromox accepts an entry only when its fields are present, the
 * stored hash matches a fresh one and Response is one of two known values. tqcwvh reports the
 * entry as stale after one day for a valid result and after one hour otherwise, counted from
 * tqcwva.
 */
using Newtonsoft.Json;
using System;


namespace Iron.BarCode.Extensions
{
	[aieurh("OnlineValidation")]
	[aieuri(true)]
	internal class OnlineValidationCache : aieurg<OnlineValidationCache>
    {
		static readonly private int InvalidTtlSeconds = 3600; // ttl 1 hour = 3600 seconds
		static readonly private int ValidTtlSeconds = 86400; // ttl 1 day = 86400 seconds
		#region Response types
		public static readonly string ValidResponse = aieuwh.lnhjeq(14754);
		public static readonly string InvalidResponse = aieuwh.lnhjeq(14767);
		#endregion

		#region properties

		private string response = null;
		[JsonProperty("Response")]
		public string Response { get { return response; } set { response = value; } }


		private string machineId = null;
		[JsonProperty("MachineId")]
		public string MachineId { get { return machineId; } set { machineId = value; } }


		private string projectId = null;
		[JsonProperty("ProjectId")]
		public string ProjectId { get { return projectId; } set { projectId = value; } }

		private string location = null;
		[JsonProperty("Location")]
		public string Location { get { return location; } set { location = value; } }

		private int? connectionsFailed = null;
		/// <summary>
		/// Number of failed connections
		/// </summary>
		[JsonProperty("NumberOfConnectionsFailed")]
		public int? NumberOfConnectionsFailed { get { return connectionsFailed; } set { connectionsFailed = value; } }
        #endregion

        #region  Virtual methods
        /// <summary>
        /// The entry is valid when its fields are set, its hash matches and its response is known.
        /// </summary>

        [JsonIgnore]
		public override bool uromox
		{
			get
			{
				// MachineId, ProjectId and Location are part of the hash, so changing them after
				// construction makes this false until tqcwvb is recomputed.
				return (!string.IsNullOrEmpty(tqcwux) &&
				!string.IsNullOrEmpty(Response) &&
				!string.IsNullOrEmpty(tqcwuy)) && 
				(tqcwuz != null && !string.IsNullOrEmpty(tqcwvb) && tqcwvb == qojkwe()) 
				&& (Response == ValidResponse || Response == InvalidResponse);
			}
		}

		[JsonIgnore]
		public override bool tqcwvh
		{
			get
			{
				// An entry with no timestamp is always stale.
				if (tqcwva == null)
					return true;

				var refreshCacheBy = tqcwva.Value;

				// A response other than the two known values is always stale. A null response uses
				// the one-hour TTL. For example, a valid entry with tqcwva at 10:00 turns stale
				// after 10:00 the next day.
				if (Response != null && Response != InvalidResponse)
					return Response == ValidResponse ?
						refreshCacheBy.AddSeconds(ValidTtlSeconds) < DateTime.UtcNow :
						true;

				return refreshCacheBy.AddSeconds(InvalidTtlSeconds) < DateTime.UtcNow;
			}
		}

        #endregion
        public OnlineValidationCache()
        {

        }

        public OnlineValidationCache(string key, bool isValid, string value, DateTime timestamp, int? failedConnections = null)
        {
            tqcwux = key;
            Response = (isValid) ? ValidResponse : InvalidResponse;
            tqcwuy = value;
            tqcwuz = timestamp;
            // The hash is computed after the fields it covers are set. NumberOfConnectionsFailed
            // is set afterwards and is not part of the hash.
            tqcwvb = qojkwe();  
			
			if(failedConnections!=null)
				NumberOfConnectionsFailed = failedConnections;
        }

        public override string qojkwe()
        {
            // Combines eight fields in a fixed order, and that order must match between the
            // constructor and uromox.
            string input = string.Format(
                aieuwh.lnhjeq(14677),
                tqcwux, MachineId, ProjectId, Location, Response, tqcwuy, tqcwuz, tqcwva);

            return aieuqb.ujhfex(input);
        }
    }
}
