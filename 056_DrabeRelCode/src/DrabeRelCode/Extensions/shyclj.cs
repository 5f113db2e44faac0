/*
 * Request data read by shyclh: three of its sections are handed to the collectors, its key decides
 * whether a key provider is made and what the header's key flag says, and its boolean sets the
 * messages' hauljr flag.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shyclj {
        private shycli environment;

        private shyckx settings;

        private shycky features;

        private shyckz extras;

        private string key;

        private shycnt options;

        private bool enabled;
        public shycli agfcfh { get { return environment; } set { environment = value; } }
        public shyckx agfcfi { get { return settings; } set { settings = value; } }
        public shycky agfcfj { get { return features; } set { features = value; } }
        public shyckz agfcfk { get { return extras; } set { extras = value; } }
        public string agfcfl { get { return key; } set { key = value; } }
        public shycnt agfcfm { get { return options; } set { options = value; } }
        public bool agfcfn { get { return enabled; } set { enabled = value; } }
        /// <summary>
        /// Only the four sections are created here; the key and agfcfm stay null and the boolean
        /// stays false until they are set.
        /// </summary>
        public shyclj() {
            agfcfh = new shycli();
            agfcfk = new shyckz();
            agfcfj = new shycky();
            agfcfi = new shyckx();
            }
        }
    }
