/*
 * Carries the raw buffer from the reader to a result object. wcrmmn is built with a wcrmmp source.
 * uuddjq copies that source's array reference and length into a new wcrmmo, so both objects share
 * one array.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmmn : wcrmjg
    {
        public wcrmmn(wcrmje reader, wcrmmp source, wcrmam options)
        :
            base(reader, source, options)
        {
        }

        /// <summary>
        /// Casts wjdbyh to wcrmmp; a source of any other type throws InvalidCastException. The
        /// array is passed by reference, not copied.
        /// </summary>
        internal override wcrmjj uuddjq()
        {
            wcrmmp source = (wcrmmp)this.wjdbyh;
            wcrmmo result = new wcrmmo();
            result.werbgc = source.wtlgnt;
            result.werbgd = source.wtlgnu;
            return result;
        }
    }

    /// <summary>
    /// Holds a buffer and length that only code in the same assembly can set.
    /// </summary>
    internal sealed class wcrmmo : wcrmjj
    {
        byte[] data;
        int length;

        public byte[] werbgc
        {
            get
            {
                return this.data;
            }
            internal set
            {
                this.data = value;
            }
        }

        public int werbgd
        {
            get
            {
                return this.length;
            }
            internal set
            {
                this.length = value;
            }
        }
    }

    /// <summary>
    /// Holds a buffer reference and length fixed at construction.
    /// </summary>
    internal sealed class wcrmmp : wcrmji
    {
        readonly byte[] data;

        readonly int length;

        public wcrmmp(byte[] data, int length)
        {
            this.data = data;
            this.length = length;
        }

        public byte[] wtlgnt
        {
            get
            {
                return this.data;
            }
        }

        public int wtlgnu
        {
            get
            {
                return this.length;
            }
        }
    }
}
