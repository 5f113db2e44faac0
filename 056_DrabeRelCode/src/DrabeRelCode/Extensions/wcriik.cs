/*
 * Holds a mutable state value, a write-only exception slot and three dictionaries that map wcriij
 * keys to wcriii values. The dictionaries are created once in the constructor and handed out by
 * reference, so callers fill and read them directly instead of going through methods on this
 * class.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    internal sealed class wcriik
    {
        private wcrilh state;
        public wcrilh chnqfj
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
            }
        }

        /// <summary>
        /// The exception has a setter only, so it can be stored here but not read back through this
        /// class.
        /// </summary>
        private Exception error;
        public System.Exception chnqfk
        {
            set
            {
                this.error = value;
            }
        }

        /// <summary>
        /// Readonly and created in the constructor, so the getter never returns null and always
        /// returns the same instance; changes made by any caller are seen by every other caller.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<wcriij, wcriii> firstMap;
        public System.Collections.Generic.Dictionary<wcriij, wcriii> chnqfl
        {
            get
            {
                return this.firstMap;
            }
        }

        private readonly System.Collections.Generic.Dictionary<wcriij, wcriii> secondMap;
        public System.Collections.Generic.Dictionary<wcriij, wcriii> chnqfm
        {
            get
            {
                return this.secondMap;
            }
        }

        private readonly System.Collections.Generic.Dictionary<wcriij, wcriii> thirdMap;
        public System.Collections.Generic.Dictionary<wcriij, wcriii> chnqfn
        {
            get
            {
                return this.thirdMap;
            }
        }

        /// <summary>
        /// All three maps start empty; the state and the exception stay at their default of null
        /// until they are set.
        /// </summary>
        public wcriik()
        {
            this.firstMap = new System.Collections.Generic.Dictionary<wcriij, wcriii>();
            this.secondMap = new System.Collections.Generic.Dictionary<wcriij, wcriii>();
            this.thirdMap = new System.Collections.Generic.Dictionary<wcriij, wcriii>();
        }
    }
}
