/*
 * Holds a state value, a write-only exception and three separate dictionaries that map string
 * pairs to shycle entries; the dictionaries are created once and exposed by reference, so callers
 * fill them in place.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shyclg {
        private shycod state;

        private System.Exception error;

        /// <summary>
        /// Lookups use shyclf's IEquatable Equals and hash, so two keys with the same two strings
        /// reach the same entry.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<shyclf, shycle> firstEntries =
            new System.Collections.Generic.Dictionary<shyclf, shycle>();

        private readonly System.Collections.Generic.Dictionary<shyclf, shycle> secondEntries =
            new System.Collections.Generic.Dictionary<shyclf, shycle>();

        private readonly System.Collections.Generic.Dictionary<shyclf, shycle> thirdEntries =
            new System.Collections.Generic.Dictionary<shyclf, shycle>();

        public shycod xsikwp { get { return state; } set { state = value; } }

        public System.Exception xsikwq { set { error = value; } }

        public System.Collections.Generic.Dictionary<shyclf, shycle> xsikwr { get { return firstEntries; } }

        public System.Collections.Generic.Dictionary<shyclf, shycle> xsikws { get { return secondEntries; } }

        public System.Collections.Generic.Dictionary<shyclf, shycle> xsikwt { get { return thirdEntries; } }
        }
    }
