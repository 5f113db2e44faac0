/*
 * A float list paired with a boolean flag that can be serialized to JSON. Opt-in serialization
 * emits only anhjfv and ubpjqa. The anhjfv getter builds a new array from the list on every read.
 * The copy constructor copies the source's values element by element into a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class orrbfv : orrbfx
    {
        private IReadOnlyList<float> values;
        public IReadOnlyList<float> ubpjpz
        {
            get { return values; }
            protected set { values = value; }
        }
        [JsonProperty] 
        public float[] anhjfv
        {
            // Returns a fresh array on each read, or null when the list is null.
            get { return ubpjpz?.ToArray(); }
            protected set { ubpjpz = value; }
        }
        private bool flag;
        [JsonProperty()]
        public bool ubpjqa
        {
            get { return flag; }
            protected set { flag = value; }
        }
        [JsonConstructor]
        internal orrbfv()
        {
            values = new List<float>();
            flag = orrbkn.jcomog(2) != 0;
        }

        internal orrbfv(orrbfx source)
        {
            values = new List<float>();
            flag = orrbkn.jcomog(2) != 0;
            // Overwrites the flag just set from orrbkn.jcomog(2) with the source's flag.
            ubpjqa = source.ubpjqa;
            List<float> copy = new List<float>();
            // A source whose ubpjpz is null makes this loop throw NullReferenceException.
            foreach (float value in source.ubpjpz)
            {
                copy.Add(value);
            }
            ubpjpz = copy;
        }
    }
}
