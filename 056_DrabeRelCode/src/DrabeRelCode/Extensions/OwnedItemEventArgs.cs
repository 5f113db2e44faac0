/*
 * Event data carrying an item, its owner and a value, plus the inherited Context. Each accessor
 * only reads or writes its backing field.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class OwnedItemEventArgs : ItemEventArgs
    {
        private kytdfn item;
        private kytdhu owner;
        private kytcxt value;
        public kytdfn Item
        {
            get
            {
                return item;
            }

            // Every setter here is internal, unlike IndexedItemEventArgs, where Value and Index
            // can be set publicly.
            internal set
            {
                item = value;
            }
        }
        public kytdhu Owner
        {
            get
            {
                return owner;
            }

            internal set
            {
                owner = value;
            }
        }
        public kytcxt Value
        {
            get
            {
                // this.value is needed because the setter's parameter named value hides the field.
                return this.value;
            }

            internal set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Fields stay at their default values until internal code sets them.
        /// </summary>
        public OwnedItemEventArgs()
        {
        }
    }
}
