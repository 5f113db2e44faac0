/*
 * Event arguments for a node event about a link, adding a wcrmjb source, a wcrmli link and a
 * wcrmbh owner to the inherited Node.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class NodeLinkEventArgs : NodeEventArgs
    {
        private wcrmjb source;

        private wcrmli link;

        private wcrmbh owner;

        public wcrmjb Source
        {
            get { return source; }
            // Source, Link and Owner have internal setters, so only this assembly fills them in,
            // while Node stays publicly settable.
            internal set { source = value; }
        }

        public wcrmli Link
        {
            get { return link; }
            internal set { link = value; }
        }

        public wcrmbh Owner
        {
            get { return owner; }
            internal set { owner = value; }
        }
    }
}
