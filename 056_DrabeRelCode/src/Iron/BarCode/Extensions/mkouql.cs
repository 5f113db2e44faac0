/*
 * Holds a development-status record for one machine and project, sealed with a hash over a
 * formatted string of its fields. The full constructor copies the identifiers from an mkouqg, maps
 * the accepted flag to one of two static response strings, and computes qwhwcc last. ojxnow
 * rebuilds a record from JSON through the base tbqlgn, keyed by the machine and project ids joined
 * by a separator. qwhwch accepts only a record whose hash matches and whose response is the
 * accepted string, and qwhwci decides when the record needs checking again.
 */
using System;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [mkouqb("DevStatus")]
    [mkouqc(false)]
    internal class mkouql : mkouqa<mkouql>
    {
        static readonly int expirySeconds;
        public static readonly string? eypibd;
        public static readonly string? eypibe;

        public mkouql() { }

        public mkouql(mkouqg details, bool accepted, string value, DateTime checkedAt)
        {
            qwhwby = details.tuwtec;
            akhrpv = details.fklwci;
            akhrpw = details.fklwck;
            akhrpx = accepted ? eypibd : eypibe;
            qwhwbz = value;
            qwhwca = checkedAt;
            qwhwcc = this.tbqlhe();
        }

        string machineId;
        string projectId;
        string response;

        [JsonProperty("MachineId")]
        public string? akhrpv
        {
            get => machineId;
            set => machineId = value;
        }

        [JsonProperty("ProjectId")]
        public string? akhrpw
        {
            get => projectId;
            set => projectId = value;
        }

        [JsonProperty("Response")]
        public string? akhrpx
        {
            get => response;
            set => response = value;
        }

        public override string tbqlhe()
        {
            // The argument order fixes the hashed text, so reordering it invalidates every stored
            // record.
            string payload = string.Format(mkoutv.njytvz(18419), qwhwby, akhrpx, qwhwbz, akhrpv, akhrpw, qwhwca, qwhwcb);
            return mkoupu.uacbrn(payload);
        }

        [JsonIgnore] public override string qwhwcj => this.akhrpv + mkoutv.njytvz(18429) + this.akhrpw;

        internal static mkouql ojxnow(string? json, mkouqg details) => mkouqa<mkouql>.tbqlgn(json, details.fklwci + mkoutv.njytvz(18309) + details.fklwck);

        /// <summary>
        /// True when qwhwcb is unset, or for any response other than the two known strings. For the
        /// accepted response it is true only when qwhwcg is set. For a null or rejected response it
        /// turns true once expirySeconds have passed since qwhwcb: stamped 25 hours ago it is true,
        /// 23 hours ago false.
        /// </summary>
        [JsonIgnore] public override bool qwhwci => !qwhwcb.HasValue || (akhrpx is not null && akhrpx != eypibe ? akhrpx != eypibd || qwhwcg : qwhwcb?.AddSeconds(expirySeconds) < DateTime.UtcNow);

        [JsonIgnore] public override bool qwhwch => !string.IsNullOrEmpty(qwhwby) && !string.IsNullOrEmpty(akhrpx) && !string.IsNullOrEmpty(qwhwbz) && qwhwca != null && !string.IsNullOrEmpty(qwhwcc) && qwhwcc == tbqlhe() && akhrpx == eypibd;

        static mkouql()
        {
            // 86400 seconds is one day, the window qwhwci allows a null or rejected response.
            expirySeconds = 86400;
            eypibe = mkoutv.njytvz(18331);
            eypibd = mkoutv.njytvz(18335);
        }
    }
}
