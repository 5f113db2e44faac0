/*
 * Holds an API usage record made of a key, a value and a list of usage entries. It is sealed with
 * a hash that mkoupu.uacbrn computes over each entry's two fields, followed by qwhwby, qwhwcb,
 * qwhwbz and qwhwca. The full constructor assigns the key, value and list first and stores the
 * hash in qwhwcc last. qwhwch recomputes the hash and accepts the record only while it still
 * matches, so changing any of these members afterwards makes it fail.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace Iron.BarCode.Extensions
{
    [mkouqb("ApiUsage")]
    [mkouqc(true)]
    internal class mkouqk : mkouqa<mkouqk>
    {
        string createdStamp = DateTime.Now.ToString(mkoutv.njytvz(18397));

        public mkouqk() { }

        public mkouqk(string key, string value, List<mkouqf> usageData)
        {
            createdStamp = DateTime.Now.ToString(mkoutv.njytvz(18413));

            this.qwhwby = key;
            this.qwhwbz = value;
            this.cmqkvq = usageData;

            // Computed only after key, value and list are assigned; sealing earlier would hash
            // different input and qwhwch would then reject the record.
            this.qwhwcc = this.tbqlhe();
        }

        private List<mkouqf> usageList;

        [JsonPropertyName("ApiUsageDataList")]
        public List<mkouqf> cmqkvq
        {
            get => this.usageList;
            set => this.usageList = value;
        }

        /// <summary>
        /// Besides a matching hash, the list must hold at least one entry, so an otherwise valid
        /// record with an empty or null list is rejected.
        /// </summary>
        [JsonIgnore] public override bool qwhwch => !string.IsNullOrEmpty(this.qwhwby) && !string.IsNullOrEmpty(this.qwhwbz) && this.cmqkvq is { Count: > 0 } && this.qwhwcc is not null && this.qwhwcc == this.tbqlhe();

        [JsonIgnore] public override string qwhwcj { get => this.createdStamp; set => this.createdStamp = value; }

        public override string tbqlhe()
        {
            StringBuilder builder = new();

            // A null list adds nothing, so the hash then covers only the four trailing members.
            if (this.cmqkvq is not null)
            {
                foreach (mkouqf item in this.cmqkvq)
                {
                    builder.Append(item.bprctf);
                    builder.Append(item.bprctg);
                }
            }

            builder.Append(this.qwhwby);
            builder.Append(this.qwhwcb);
            builder.Append(this.qwhwbz);
            builder.Append(this.qwhwca);

            return mkoupu.uacbrn(builder.ToString());
        }
    }
}
