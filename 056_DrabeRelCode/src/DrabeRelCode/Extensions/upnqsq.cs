/*
 * Abstract base that keeps an owner, a link object, settings and a state object, and in its
 * constructor registers itself on the link by setting the link's iyybvm to this instance. ytbffo
 * computes its result on first access by calling yfomcy and caches it for later reads.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract partial class upnqsq
    {
        private upnqst cachedResult;
        private upnqso owner;
        internal readonly upnqjw wqxtrf;
        internal upnqss wqxtrg;
        private upnqsr state = new upnqsr();

        protected upnqsq(upnqso ownerItem, upnqss link, upnqjw settings)
        {
            wqxtrg = link;
            wqxtrf = settings;
            link.iyybvm = this;
            owner = ownerItem;
        }

        public bool ytbffn => cachedResult != null;

        public upnqst ytbffo
        {
            get
            {
                // A null result from yfomcy leaves nothing cached, so the next access calls it
                // again.
                if (!ytbffn)
                {
                    cachedResult = yfomcy();
                }

                return cachedResult;
            }
            private set
            {
                cachedResult = value;
            }
        }

        public upnqsr ytbffp
        {
            get
            {
                return state;
            }
            private set
            {
                state = value;
            }
        }
    }
}
