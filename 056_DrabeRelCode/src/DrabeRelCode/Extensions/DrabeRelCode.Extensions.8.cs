/*
 * Gathers keyed entries about an exception into a wcrijw object through its yipeuy method. wcriia
 * holds the exception, a wcriie settings object and the wcrijw object, and its private steps write
 * a header, extra data, converted exception details and collector output. All four steps that
 * write into xkjalu wrap their work in an empty catch, so a failure in one does not reach the
 * caller. wcrihz binds a wcrijw object and a wcriic options value for wcriia's collector step, and
 * wcriib is a plain holder of flags and string lists.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Collector built by RunEnvironmentCollectors, which passes xkjalu to the base and
    /// settings.esakiu as options before calling xjcayz on it.
    /// </summary>
    internal sealed class wcrihz : wcrihp
    {
        private wcriic options;
        private wcrigt configuration;
        public wcrihz(wcrijw report, wcriic options) : base(report)
        {
            this.options = options;
        }
    }
    internal sealed class wcriia : wcriio
    {
        private wcriie settings;
        private wcriir reader;
        private System.Exception exception;
        private wcrijw report;
        private string reportText;
        public System.Exception xkjalt
        {
            get
            {
                return this.exception;
            }
        }
        /// <summary>
        /// The first read that passes the test builds reportText from report.ToString() and stores
        /// it, and later reads return the stored string.
        /// </summary>
        public override string xkjalv
        {
            get
            {
                string cached = this.reportText;
                // The null test on the cached text is mapped through wcrmye.sqfrgc, and only a
                // result of 0 rebuilds the text.
                int present = cached != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
                if (present == 0)
                {
                    this.reportText = this.report.ToString();
                }
                return this.reportText;
            }
        }
        internal wcrijw xkjalu
        {
            get
            {
                return this.report;
            }
        }
        /// <summary>
        /// Each argument gets a null test mapped through wcrmye.sqfrgc, and ArgumentNullException
        /// is thrown when the mapped result is 0; the fields are assigned only after both tests
        /// pass.
        /// </summary>
        public wcriia(System.Exception exception, wcriie settings) : base(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60641), wcrmye.sqfrgc(695)))
        {
            if ((exception != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59065), wcrmye.sqfrgc(696)));
            }
            if ((settings != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 57433), wcrmye.sqfrgc(697)));
            }
            this.exception = exception;
            this.settings = settings;
            // reader is created from settings.esakiw only when the mapped emptiness test yields 0;
            // otherwise it keeps its default.
            int keyMissing = string.IsNullOrEmpty(settings.esakiw) ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
            if (keyMissing == 0)
            {
                this.reader = new wcriit(settings.esakiw);
            }
        }
        /// <summary>
        /// Builds a new wcrijw with hleqlx taken from settings.esakiy and four yipeuy entries, and
        /// returns it; b and c refer to the same object.
        /// </summary>
        private wcrijw CreateHeader()
        {
            wcrijw b = new wcrijw();
            b.hleqlx = this.settings.esakiy;
            b.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58371), wcrmye.sqfrgc(701)), wcriuv.qibeqg(wcrmyh.sqfrgm("", 61299), wcrmye.sqfrgc(610)));
            b.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58593), wcrmye.sqfrgc(702)), wcriio.uaxxdx);
            wcrijw c = b;
            string d = wcriuv.qibeqg(wcrmyh.sqfrgm("", 62962), wcrmye.sqfrgc(693));
            // The timestamp is crembt when the mapped HasValue test is nonzero, and the current
            // UTC time otherwise.
            System.Nullable<System.DateTime> a = this.crembt;
            int e = a.HasValue ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
            c.yipeuy(d, (object)(e != 0 ? a.GetValueOrDefault() : System.DateTime.UtcNow));
            // Stores a boolean made by comparing 1 or 0, for whether settings.esakiw is null or
            // empty, with wcrmye.sqfrgc(3).
            b.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62342), wcrmye.sqfrgc(703)), (object)((string.IsNullOrEmpty(this.settings.esakiw) ? 1 : 0) == wcrmye.sqfrgc(3)));
            return b;
        }
        /// <summary>
        /// Adds crembr under one key; anything thrown by yipeuy or by reading crembr is discarded.
        /// </summary>
        private void AddExtraData()
        {
            try
            {
                this.xkjalu.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58408), wcrmye.sqfrgc(704)), this.crembr);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns early when the mapped null test on the exception yields 0; otherwise converts it
        /// with wcrikb.xbocpt and nests the result under one key.
        /// </summary>
        private void AddExceptionDetails()
        {
            System.Exception error = this.xkjalt;
            int present = error != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
            if (present == 0)
            {
                return;
            }
            try
            {
                // Both flags passed to xbocpt come from the same expression, so they are always
                // equal.
                wcrijw details = wcrikb.xbocpt(error, wcrmye.sqfrgc(2) != 0, wcrmye.sqfrgc(2) != 0);
                this.xkjalu.yipeuy(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61210), wcrmye.sqfrgc(705)), details);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs a wcrihz collector over xkjalu with settings.esakiu; any exception from
        /// construction or xjcayz is discarded.
        /// </summary>
        private void RunEnvironmentCollectors()
        {
            try
            {
                new wcrihz(this.xkjalu, this.settings.esakiu).xjcayz();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern as RunEnvironmentCollectors, but with wcrihs and settings.esakit.
        /// </summary>
        private void RunSystemCollector()
        {
            try
            {
                new wcrihs(this.xkjalu, this.settings.esakit).xjcayz();
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Mutable holder of seven bool flags and three string lists, each behind a get/set property
    /// with no checks; the flags start false and the lists start null until a caller assigns them.
    /// </summary>
    internal sealed class wcriib
    {
        private bool firstFlag;
        private bool secondFlag;
        private bool thirdFlag;
        private System.Collections.Generic.List<string> firstList;
        private bool fourthFlag;
        private bool fifthFlag;
        private bool sixthFlag;
        private System.Collections.Generic.List<string> secondList;
        private bool seventhFlag;
        private System.Collections.Generic.List<string> thirdList;
        public bool wsscvb
        {
            get
            {
                return this.firstFlag;
            }
            set
            {
                this.firstFlag = value;
            }
        }
        public bool wsscvc
        {
            get
            {
                return this.secondFlag;
            }
            set
            {
                this.secondFlag = value;
            }
        }
        public bool wsscvd
        {
            get
            {
                return this.thirdFlag;
            }
            set
            {
                this.thirdFlag = value;
            }
        }
        /// <summary>
        /// The getter returns the stored list itself, so a caller's changes to it show in this
        /// object.
        /// </summary>
        public System.Collections.Generic.List<string> wsscve
        {
            get
            {
                return this.firstList;
            }
            set
            {
                this.firstList = value;
            }
        }
        public bool wsscvf
        {
            get
            {
                return this.fourthFlag;
            }
            set
            {
                this.fourthFlag = value;
            }
        }
        public bool wsscvg
        {
            get
            {
                return this.fifthFlag;
            }
            set
            {
                this.fifthFlag = value;
            }
        }
        public bool wsscvh
        {
            get
            {
                return this.sixthFlag;
            }
            set
            {
                this.sixthFlag = value;
            }
        }
        public System.Collections.Generic.List<string> wsscvi
        {
            get
            {
                return this.secondList;
            }
            set
            {
                this.secondList = value;
            }
        }
        public bool wsscvj
        {
            get
            {
                return this.seventhFlag;
            }
            set
            {
                this.seventhFlag = value;
            }
        }
        public System.Collections.Generic.List<string> wsscvk
        {
            get
            {
                return this.thirdList;
            }
            set
            {
                this.thirdList = value;
            }
        }
    }
}
