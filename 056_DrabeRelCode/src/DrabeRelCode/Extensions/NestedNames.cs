namespace DrabeRelCode.Extensions
{
    internal abstract class NestedNames
    {
#pragma warning disable CA1810 // Initialize reference type static fields inline
        static NestedNames()
#pragma warning restore CA1810 // Initialize reference type static fields inline
        {
            Root = new upnotm(upnrhr.qvqupl(Properties.Resources._731));
            RootChild = Root.qeamji(upnrhr.qvqupl(Properties.Resources._187));
            Base = RootChild.qeamji(upnrhr.qvqupl(Properties.Resources._187));
            BaseChild = Base.qeamji(upnrhr.qvqupl(Properties.Resources._187));
            EntryA = Base.qeamji(upnrhr.qvqupl(Properties.Resources._969));
            EntryB = Base.qeamji(upnrhr.qvqupl(Properties.Resources._876));
            EntryC = Base.qeamji(upnrhr.qvqupl(Properties.Resources._460));
            EntryD = Base.qeamji(upnrhr.qvqupl(Properties.Resources._790));
            EntryE = Base.qeamji(upnrhr.qvqupl(Properties.Resources._487));
            EntryEChild = EntryE.qeamji(upnrhr.qvqupl(Properties.Resources._187));
        }

        public static readonly upnotm Root;
        public static readonly upnotm RootChild;

        public static readonly upnotm Base;
        public static readonly upnotm BaseChild;
        public static readonly upnotm EntryA;
        public static readonly upnotm EntryB;
        public static readonly upnotm EntryC;
        public static readonly upnotm EntryD;
        public static readonly upnotm EntryE;
        public static readonly upnotm EntryEChild;
    }
}
