/*
 * Abstract base that links a source, a container and options, and builds its content lazily on
 * first request. The constructor also registers itself as the container's owner, so the two
 * objects refer to each other from construction on.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract partial class shygxa
    {
        private DrabeRelCode.Extensions.shygxd content;
        private DrabeRelCode.Extensions.shygwy source;
        private DrabeRelCode.Extensions.shygxb info = new DrabeRelCode.Extensions.shygxb();
        internal readonly DrabeRelCode.Extensions.shygog fgenax;
        internal DrabeRelCode.Extensions.shygxc fgenay;
        protected shygxa(DrabeRelCode.Extensions.shygwy source, DrabeRelCode.Extensions.shygxc container, DrabeRelCode.Extensions.shygog options)
        {
            this.fgenay = container;
            this.fgenax = options;
            // From this point on, container.iqitny returns this instance; before construction the
            // back-reference is null.
            container.iqitny = this;
            this.source = source;
        }
        public bool yrovac
        {
            get
            {
                return this.content != null;
            }
        }
        /// <summary>
        /// The first read calls pnspqu and caches the result. If pnspqu returns null, yrovac stays
        /// false and the next read calls it again.
        /// </summary>
        public DrabeRelCode.Extensions.shygxd yrovad
        {
            get
            {
                if (!this.yrovac)
                {
                    this.content = this.pnspqu();
                }
                return this.content;
            }
            private set
            {
                this.content = value;
            }
        }
        public DrabeRelCode.Extensions.shygxb yrovae
        {
            // This value is created when the field is initialized, so it is non-null from
            // construction on.
            get
            {
                return this.info;
            }
            private set
            {
                this.info = value;
            }
        }
    }
}
