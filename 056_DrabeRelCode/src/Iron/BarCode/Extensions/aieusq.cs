/*
 * Stores a float list and a flag that defaults to true; with opt-in serialization, Newtonsoft.Json
 * reads and writes only the two members marked JsonProperty.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class aieusq : aieuss
    {
        [JsonConstructor]
        internal aieusq()
        {
        }
        /// <summary>
        /// The getter returns a fresh array each time, so callers cannot change the stored list; on
        /// deserialization the setter stores the array itself as the list.
        /// </summary>
        [JsonProperty]
        public float[] cjydpk
        {
            get
            {
                var current = yxbuhm;
                if (current is null) return null;
                else return current.ToArray();
            }
            protected set => yxbuhm=value;
        }
        /// <summary>
        /// Copies the source's values element by element, so later changes to the source list do
        /// not reach this instance.
        /// </summary>
        internal aieusq(aieuss source)
        {
            yxbuhn = source.yxbuhn;
            List<float> list = new List<float> ();
            foreach (var value in source.yxbuhm) list.Add(value);
            this.yxbuhm = list;
        }
        [JsonProperty]
        public bool yxbuhn
        {
            get => flagValue;
            protected set => flagValue = value;
        }
        private IReadOnlyList<float> values = new List<float> ();
        public IReadOnlyList<float> yxbuhm
        {
            get => values;

            protected set => values = value;
        }
        private bool flagValue = true;
    }
}
