namespace DrabeRelCode.Extensions
{
    internal abstract class PrefixedNames
    {
#pragma warning disable CA1810 // Initialize reference type static fields inline
        static PrefixedNames()
#pragma warning restore CA1810 // Initialize reference type static fields inline
        {
            Prefix = new upnotm(upnrhr.qvqupl(Properties.Resources._120));
            WithSuffixA = new upnotm(Prefix?.ToString() + upnrhr.qvqupl(Properties.Resources._126));
            WithSuffixB = new upnotm(Prefix?.ToString() + upnrhr.qvqupl(Properties.Resources._611));
            WithSuffixC = new upnotm(Prefix?.ToString() + upnrhr.qvqupl(Properties.Resources._242));
            WithSuffixD = new upnotm(Prefix?.ToString() + upnrhr.qvqupl(Properties.Resources._125));
        }

        public static readonly upnotm Prefix;
        public static readonly upnotm WithSuffixA;
        public static readonly upnotm WithSuffixB;
        public static readonly upnotm WithSuffixC;
        public static readonly upnotm WithSuffixD;
    }
}
