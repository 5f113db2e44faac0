/*
 * Abstract base holding one wcrmjg descriptor that any caller can read but only code in this
 * assembly can set.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class DescribedItem
    {
        internal DescribedItem():base()
        {
        }
        private wcrmjg descriptor;
        public wcrmjg Descriptor
        {
            get
            {
                return descriptor;
            }
            internal set
            {
                descriptor = value;
            }
        }
    }
}
