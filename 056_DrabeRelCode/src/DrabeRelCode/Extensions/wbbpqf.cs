/*
 * Holds a byte array in a node. New instances pass farosp either the caller's bytes or a fresh
 * zero-filled array, and iuyasj reads and writes xkxdxr.inqovj.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbpqf : wbbpqj
    {
        public wbbppq rlllbh;
        internal wbbpqf(wbbpqk document) : base(document)
        {
            farosp(new byte[wbbqdx.ivdtqr(3)]);
        }
        /// <summary>
        /// Reinterprets an existing node without calling farosp, so no new byte array is supplied.
        /// </summary>
        internal wbbpqf(wbbpqj source)
            : base(source)
        {
        }
        public wbbpqf()
        {
            farosp(new byte[wbbqdx.ivdtqr(3)]);
        }
        public wbbpqf(byte[] data)
        {
            farosp(data);
        }
        public byte[] iuyasj
        {
            get
            {
                return xkxdxr.inqovj;
            }
            set
            {
                xkxdxr.inqovj = value;
            }
        }
    }
}
