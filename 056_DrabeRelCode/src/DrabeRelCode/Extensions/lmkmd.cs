/*
 * Carries a byte buffer and its count into a parse result: wbbqcn holds the pair read-only, wbbqcl
 * keeps a wbbqcn as its source, and its override copies the pair into a new wbbqcm.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbqcl : wbbpze
    {
        public wbbqcl(wbbpzc aocc, wbbqcn aocd, wbbpqk aoce) : base(aocc, aocd, aoce)
        {
        }

        internal override wbbpzh qhxwrh()
        {
            // The cast throws InvalidCastException if kkvkyd does not hold a wbbqcn.
            wbbqcn source = (wbbqcn)kkvkyd;
            // Only the array reference is assigned, so the wbbqcm and the source share one byte
            // array, and changes to its bytes show in both.
            return new wbbqcm
            {
                fnggpk = source.lyanil,
                fnggpl = source.lyanim
            };
        }
    }

    internal sealed class wbbqcm : wbbpzh
    {
        private byte[] data;
        private int length;

        public byte[] fnggpk
        {
            get { return data; }
            internal set { data = value; }
        }

        public int fnggpl
        {
            get { return length; }
            internal set { length = value; }
        }
    }

    internal sealed class wbbqcn : wbbpzg
    {
        readonly byte[] bytes;
        readonly int count;

        public wbbqcn(byte[] bytes, int count)
        {
            this.bytes = bytes;
            this.count = count;
        }

        public byte[] lyanil
        {
            get { return bytes; }
        }

        public int lyanim
        {
            get { return count; }
        }
    }
}
