// ReSharper disable once CheckNamespace

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Abstract base that adds two boolean flags to wcrmkt, each reachable through an internal
    /// field and a public property.
    /// </summary>
    internal abstract class wcrmlg : wcrmkt
    {
        internal bool qiexkx;

        internal bool qiexky;

        public bool uboihb
        {
            get
            {
                return this.qiexkx;
            }
            set
            {
                this.qiexkx = value;
            }
        }
        public bool uboihc
        {
            get
            {
                return this.qiexky;
            }
            set
            {
                this.qiexky = value;
            }
        }
        /// <summary>
        /// Protected, so only derived types construct it.
        /// </summary>
        protected wcrmlg()
        {
        }
    }
}
