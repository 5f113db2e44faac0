/*
 * Event arguments that add a kind, an element and an integer index to the inherited owner. The
 * kind can be set only from within the assembly, while the element and the index can be set
 * publicly.
 */
namespace DrabeRelCode.Extensions
{
    sealed class upnqsk : upnqsi
    {
        private upnqsj kind;

        public upnqsj fayflo
        {
            get { return kind; }
            internal set { kind = value; }
        }

        private upnqkr element;

        public upnqkr fayflp
        {
            get { return element; }
            set { element = value; }
        }

        private int index;

        public int fayflq
        {
            get { return index; }
            set { index = value; }
        }
    }
}
