/*
 * Abstract base that holds a back-reference to its owning shygxa; the shygxa constructor assigns
 * it.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class shygxc
    {
        private DrabeRelCode.Extensions.shygxa owner;
        internal shygxc()
        {
        }
        public DrabeRelCode.Extensions.shygxa iqitny
        {
            get
            {
                return this.owner;
            }
            internal set
            {
                this.owner = value;
            }
        }
    }
}
