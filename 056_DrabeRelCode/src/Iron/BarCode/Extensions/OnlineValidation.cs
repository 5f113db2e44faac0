/*
 * Holds a cached online license-check result that is stored as JSON, and decides whether that
 * result can be trusted and when to check again. The constructor records the token, a Valid or
 * Invalid response, the platform and the modification time, then stamps a hash over them. IsValid
 * recomputes that hash through CommonTools.Encrypt, so a field changed after stamping makes the
 * record invalid. RequiresRefresh uses LastChecked to age the result out.
 */
using Iron.BarCode.Extensions;
using DrabeRelCode;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;

namespace Iron.BarCode.Extensions
{
    [IronSoftwareExtension("OnlineValidation")]
    [DisableCaching(true)]
    internal class OnlineValidation : TokenActivationValidator<OnlineValidation>
    {
        public static readonly string ValidResponseHeadValue = "Valid";
        public static readonly string InvalidResponseHeadValue = "Invalid";

        [JsonProperty("Response")]
        public string Response { get; set; }

        [JsonProperty("MachineId")]
        public string MachineId { get; set; }
        [JsonProperty("ProjectId")]
        public string ProjectId { get; set; }

        [JsonProperty("Location")]
        public string Location { get; set; }
        [JsonProperty("NumberOfConnectionsFailed")]
        public int? NumberOfConnectionsFailed { get; set; }
        [JsonIgnore] private static readonly int CacheSec = 3603;
        [JsonIgnore] private static readonly int CacheInvalidSec = 3602;

        public OnlineValidation() { }

        public OnlineValidation(string token, bool validResponseHeadValue, string location, DateTime lastModified, int? numberOfConnectionsFailed = null)
        {
            Token = token;
            // Response holds only one of the two head strings here, and IsValid rejects any other
            // value.
            Response = validResponseHeadValue ? ValidResponseHeadValue : InvalidResponseHeadValue;
            Platform = location;
            LastModified = lastModified;
            // The hash is taken only after Token, Response, Platform and LastModified are set,
            // because GetHash reads them. NumberOfConnectionsFailed is not hashed, so setting it
            // afterwards still matches.
            Hash = GetHash();
            NumberOfConnectionsFailed = numberOfConnectionsFailed;
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(Token) || string.IsNullOrEmpty(Response) || string.IsNullOrEmpty(Platform))
                    return false;
                if (LastModified == null || string.IsNullOrEmpty(Hash) || Hash != GetHash())
                    return false;
                return Response == ValidResponseHeadValue || Response == InvalidResponseHeadValue;

            }
        }
        [JsonIgnore]
        public override bool RequiresRefresh
        {
            get
            {
                if (LastChecked == null) return true;
                // For example, a Valid response checked at 12:00:00 UTC needs a refresh once 3603
                // seconds have passed. A response other than Valid or Invalid needs a refresh at
                // once.
                if (Response != null && Response != InvalidResponseHeadValue) return Response != ValidResponseHeadValue || LastChecked.Value.AddSeconds(CacheSec) < DateTime.UtcNow;
                // An Invalid or null Response ends up here and expires after CacheInvalidSec.
                return LastChecked.Value.AddSeconds(CacheInvalidSec) < DateTime.UtcNow;
            }
        }

        public override string GetHash()
        {
            // The fields are joined with underscores, so editing any of them in a stored JSON copy
            // makes IsValid return false.
            var _Contents = string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}",
                Token,
                MachineId, ProjectId, Location,
                Response, Platform, LastModified, LastChecked);
            return CommonTools.Encrypt(_Contents);
        }
    }
}
