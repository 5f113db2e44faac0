/*
 * Holds one named entry: an integer id, a name, two flags and a group id. All of these are
 * serialized, and only code inside the assembly can set them.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class orrbet
    {
        private int id;

        private string name;

        private bool firstFlag;

        private bool secondFlag;

        private int groupId;

        [JsonProperty]
        public int bvlfjo
        {
            get
            {
                return id;
            }
            internal set
            {
                id = value;
            }
        }

        [JsonProperty]
        public string bvlfjp
        {
            get
            {
                return name;
            }
            internal set
            {
                name = value;
            }
        }

        [JsonProperty]
        public bool bvlfjq
        {
            get
            {
                return firstFlag;
            }
            internal set
            {
                firstFlag = value;
            }
        }

        [JsonProperty]
        public bool bvlfjr
        {
            get
            {
                return secondFlag;
            }
            internal set
            {
                secondFlag = value;
            }
        }

        [JsonProperty]
        public int bvlfjs
        {
            get
            {
                return groupId;
            }
            internal set
            {
                groupId = value;
            }
        }

        public override string ToString()
        {
            // Joins looked-up text fragments with the id, the name, the second flag and the group
            // id. The first flag is not part of the text.
            return $"{orrbkm.jcomod(7152)}{bvlfjo}{orrbkm.jcomod(7117)}{bvlfjp}{orrbkm.jcomod(7130)}{bvlfjr}{orrbkm.jcomod(7124)}{bvlfjs}{orrbkm.jcomod(7072)}";
        }

        /// <summary>
        /// A new entry starts with id -1 and group -1, an empty name, and both flags taken from the
        /// same constant.
        /// </summary>
        public orrbet()
        {
            id = -1;
            name = string.Empty;
            firstFlag = (orrbkn.jcomog(2) != 0);
            secondFlag = (orrbkn.jcomog(2) != 0);
            groupId = -1;
        }
    }
}
