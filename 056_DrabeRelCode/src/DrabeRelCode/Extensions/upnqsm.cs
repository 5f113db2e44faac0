/*
 * Event arguments that carry a kind, a upnqus value and an element alongside the inherited owner.
 * All three setters are internal, so code outside the assembly can change only the owner.
 */
namespace DrabeRelCode.Extensions
{
    sealed class upnqsm : upnqsi
    {
        private upnqsl kind;

        public upnqsl yrcqmb
        {
            get { return kind; }
            internal set { kind = value; }
        }

        private upnqus value;

        public upnqus yrcqmc
        {
            get { return this.value; }
            internal set { this.value = value; }
        }

        private upnqkr element;

        public upnqkr yrcqmd
        {
            get { return element; }
            internal set { element = value; }
        }
    }
}
