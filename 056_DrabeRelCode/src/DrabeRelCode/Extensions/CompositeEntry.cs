/*
 * Holds two wcrjiv arrays and one single wcrjiv behind read-write properties that add no checks,
 * so any value, null included, is stored as given.
 */
namespace DrabeRelCode.Extensions
{
    sealed internal class CompositeEntry : wcrjjy
    {
        protected wcrjiv[] firstItems;
        protected wcrjiv[] secondItems;
        protected wcrjiv singleItem;
        /// <summary>
        /// The getter returns the stored array itself, so element changes made by a caller show in
        /// this entry too.
        /// </summary>
        public wcrjiv[] FirstItems
        {
            get
            {
                return firstItems;
            }
            set
            {
                firstItems = value;
            }
        }
        public wcrjiv[] SecondItems
        {
            get
            {
                return secondItems;
            }
            set
            {
                secondItems = value;
            }
        }
        public wcrjiv SingleItem
        {
            get
            {
                return singleItem;
            }
            set
            {
                singleItem = value;
            }

        }

    }
}
