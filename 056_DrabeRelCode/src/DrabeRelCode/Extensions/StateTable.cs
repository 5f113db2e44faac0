/*
 * Stores one state per ID, keyed by the ID's string form, next to a fixed-size entry array whose
 * length is taken from the source argument. The state methods share that dictionary, the entry
 * methods share the array, and the link is read only through LinkedDefinition.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class StateTable
    {
        private readonly Dictionary<string, wcrmga> states = new Dictionary<string, wcrmga>();

        private readonly wcrmam.ssvmyo linked;

        private readonly wcrmam definition;

        private readonly wcrmfl[] entries;

        /// <summary>
        /// Either null argument throws ArgumentNullException; the array length and the link come
        /// from source, while definition is only stored.
        /// </summary>
        public StateTable(wcrmam definition, wcrmam source)
        {
            if ((definition is null ? 1 : 0) != 0)
            {
                throw new System.ArgumentNullException("");
            }

            if ((source is null ? 1 : 0) != 0)
            {
                throw new System.ArgumentNullException("");
            }

            this.definition = definition;
            entries = new wcrmfl[source.yrrkbi];
            linked = source.yrrkas;
        }

        /// <summary>
        /// IDs with equal ToString results share one key, and a missing key throws
        /// KeyNotFoundException, so call HasState first.
        /// </summary>
        public wcrmga this[wcrmbe externalID] => states[externalID.ToString()];

        /// <summary>
        /// Replaces any state already stored under the same string key.
        /// </summary>
        public void SetState(wcrmbe externalID, wcrmga parserState)
        {
            var key = externalID.ToString();
            states[key] = parserState;
        }

        public bool HasState(wcrmbe externalID)
        {
            return states.ContainsKey(externalID.ToString());
        }

        /// <summary>
        /// The index is shifted by a constant before use, and one outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public wcrmfl GetEntry(int index)
        {
            return entries[index - wcrmye.sqfrgc(2)];
        }

        public void SetEntry(int index, wcrmfl entry)
        {
            entries[index - wcrmye.sqfrgc(2)] = entry;
        }

        /// <summary>
        /// Gets the linked definition.
        /// </summary>
        /// <returns>The linked definition, or null if it isn't assigned.</returns>
        public wcrmam LinkedDefinition
        {
            // Returns null while the link's flag is false, and the linked value otherwise.
            get
            {
                if ((linked.duaeqm ? 0 : 1) != 0)
                {
                    return null;
                }

                return linked.duaeqn;
            }
        }

        public wcrmam Definition => definition;
    }
}
