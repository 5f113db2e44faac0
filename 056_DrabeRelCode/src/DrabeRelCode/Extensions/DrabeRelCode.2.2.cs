namespace DrabeRelCode.Extensions
{
    internal abstract class RootedNameSet 
    {
        public static readonly upnotm Root;

        public static readonly upnotm FirstChild;

        public static readonly upnotm SecondChild;

        public static readonly upnotm ThirdChild;

        public static readonly upnotm FourthChild;

        protected RootedNameSet()
        {
        }

        static RootedNameSet()
        {
            RootedNameSet.Root = new upnotm(upnrhr.qvqupl("", 59218));
            upnotm obj;

                obj = RootedNameSet.Root;
            string text = (obj != null) ? obj.ToString() : null;
            RootedNameSet.FirstChild = new upnotm(text + upnrhr.qvqupl("", 58666));

                obj = RootedNameSet.Root;
            text = (obj != null) ? obj.ToString() : null;
            RootedNameSet.SecondChild = new upnotm(text + upnrhr.qvqupl("", 63509));

                obj = RootedNameSet.Root;
            text = (obj != null) ? obj.ToString() : null;
            RootedNameSet.ThirdChild = new upnotm(text + upnrhr.qvqupl("", 59730));

                obj = RootedNameSet.Root;
            text = (obj != null) ? obj.ToString() : null;
            RootedNameSet.FourthChild = new upnotm(text + upnrhr.qvqupl("", 58562));
        }
    }

    internal sealed class RootedNamePair 
    {
        public static readonly upnotm Root;
        public static readonly upnotm FirstChild;

        public static readonly upnotm SecondChild;

        private RootedNamePair()
        {
        }

        static RootedNamePair()
        {
            RootedNamePair.Root = new upnotm(upnrhr.qvqupl("", 60154));

            string text = null;
            upnotm obj=RootedNamePair.Root;
            if (obj != null)
            {
                text = obj.ToString();
            }

            RootedNamePair.FirstChild = new upnotm(text + upnrhr.qvqupl("", 60106));

            text = null;
            upnotm obj2=RootedNamePair.Root;
            if (obj2 != null)
            {
                text = obj2.ToString();
            }

            RootedNamePair.SecondChild = new upnotm(text + upnrhr.qvqupl("", 60095));
        }
    }
}
