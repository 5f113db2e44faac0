/*
 * Event data carrying an item, a value and an index, plus the Context inherited from
 * ItemEventArgs. Each property only stores and returns its backing field, with no checks.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class IndexedItemEventArgs : ItemEventArgs
    {
        private kytdfl item;
        private kytcxt value;
        private int index;
        public kytdfl Item
        {
            get
            {
                return item;
            }

            // Only code in this assembly can set Item. Value and Index have public setters.
            internal set
            {
                item = value;
            }
        }
        public kytcxt Value
        {
            get
            {
                // The field is written this.value because the setter's implicit parameter, also
                // named value, would otherwise hide it.
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }
        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }
        /// <summary>
        /// All three fields keep their default values until a setter runs.
        /// </summary>
        public IndexedItemEventArgs()
        {
        }
    }
}
