namespace DrabeRelCode.Extensions
{
    internal abstract class EncodedValues
    {
        public static readonly upnotm Value01;
        public static readonly upnotm Value02;
        public static readonly upnotm Value03;
        public static readonly upnotm Value04;
        public static readonly upnotm Value05;
        public static readonly upnotm Value06;
        public static readonly upnotm Value07;
        public static readonly upnotm Value08;
        public static readonly upnotm Value09;
        public static readonly upnotm Value10;
        public static readonly upnotm Value11;
        public static readonly upnotm Value12;
        public static readonly upnotm Value13;
        public static readonly upnotm Value14;
        public static readonly upnotm Value15;
        public static readonly upnotm Value16;
        public static readonly upnotm Value17;
        public static readonly upnotm Value18;
        public static readonly upnotm Value19;
        public static readonly upnotm Value20;
        public static readonly upnotm Value21;
        public static readonly upnotm Value22;
        public static readonly upnotm Value23;
        public static readonly upnotm Value24;
        public static readonly upnotm Value25;
        public static readonly upnotm Value26;

        protected EncodedValues()
        {
        }
        static EncodedValues()
        {
            Value01 = new upnotm(upnrhr.qvqupl("", 62845));
            Value02 = new upnotm(upnrhr.qvqupl("", 57847));
            Value03 = new upnotm(upnrhr.qvqupl("", 58142));
            Value04 = new upnotm(upnrhr.qvqupl("", 57882));
            Value05 = new upnotm(upnrhr.qvqupl("", 60977));
            Value06 = new upnotm(upnrhr.qvqupl("", 58366));
            Value07 = new upnotm(upnrhr.qvqupl("", 62639));
            Value08 = new upnotm(upnrhr.qvqupl("", 60610));
            Value09 = new upnotm(upnrhr.qvqupl("", 61150));
            Value10 = new upnotm(upnrhr.qvqupl("", 61571));
            Value11 = new upnotm(upnrhr.qvqupl("", 61392));
            Value12 = new upnotm(upnrhr.qvqupl("", 58559));
            Value13 = new upnotm(upnrhr.qvqupl("", 58939));
            Value14 = new upnotm(upnrhr.qvqupl("", 59081));
            Value15 = new upnotm(upnrhr.qvqupl("", 60365));
            Value16 = new upnotm(upnrhr.qvqupl("", 61203));
            Value17 = new upnotm(upnrhr.qvqupl("", 60894));
            Value18 = new upnotm(upnrhr.qvqupl("", 60067));
            Value19 = new upnotm(upnrhr.qvqupl("", 61412));
            Value20 = new upnotm(upnrhr.qvqupl("", 61453));
            Value21 = new upnotm(upnrhr.qvqupl("", 58565));
            Value22 = new upnotm(upnrhr.qvqupl("", 61470));
            Value23 = new upnotm(upnrhr.qvqupl("", 59707));
            Value24 = new upnotm(upnrhr.qvqupl("", 57650));
            Value25 = new upnotm(upnrhr.qvqupl("", 60668));
            Value26 = new upnotm(upnrhr.qvqupl("", 61246));
        }
    }
}
