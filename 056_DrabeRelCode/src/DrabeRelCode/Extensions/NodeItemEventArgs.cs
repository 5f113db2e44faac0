/*
 * Event arguments for a node event about an item. It adds the wcrmiz item, its wcrmbh owner and an
 * integer index to the inherited Node.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class NodeItemEventArgs : NodeEventArgs
    {
        private wcrmiz item;

        private wcrmbh owner;

        private int index;

        public wcrmiz Item
        {
            get { return item; }
            // Only code in this assembly can set Item, while Owner and Index have public setters.
            internal set { item = value; }
        }

        public wcrmbh Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
    }
}
