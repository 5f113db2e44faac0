namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Abstract, so it cannot be instantiated; its members are static readonly fields.
    /// </summary>
    abstract class SharedValues {
        /// <summary>
        /// Each field is set once, when the type is initialized, by passing an empty string and a
        /// distinct number to upnrhr.qvqupl and wrapping the result in a new upnotm.
        /// </summary>
        public static readonly upnotm Value1 = new upnotm(upnrhr.qvqupl("", 59601));
        public static readonly upnotm Value2 = new upnotm(upnrhr.qvqupl("", 60683));
        public static readonly upnotm Value3 = new upnotm(upnrhr.qvqupl("", 61490));
        public static readonly upnotm Value4 = new upnotm(upnrhr.qvqupl("", 62864));
        public static readonly upnotm Value5 = new upnotm(upnrhr.qvqupl("", 60386));
        public static readonly upnotm Value6 = new upnotm(upnrhr.qvqupl("", 58524));
    }
}
