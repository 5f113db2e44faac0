/*
 * Tracks one named item with a path across repeated calls: the first call to uetmei stamps the
 * start time, each later call overwrites the end time, and every call adds one to the counter.
 * kibntx stays null until a second call sets an end time.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class shycle {
        private System.DateTime startTime;
        private System.DateTime? endTime;
        private string name;
        private string path;
        private int count;
        public string kibnts { set { name = value; } }
        public string kibntt { get { return path; } set { path = value; } }
        public int kibntu { get { return count; } set { count = value; } }
        public System.DateTime kibntv { get { return startTime; } }
        public System.DateTime? kibntw { get { return endTime; } }
        /// <summary>
        /// The duration is end minus start, so calls at 10:00:00 and 10:00:05 UTC give 5 seconds; a
        /// third call only moves the end, never the start.
        /// </summary>
        public System.TimeSpan? kibntx { get { return endTime.HasValue == false ? (System.TimeSpan?)null : endTime.Value - startTime; } }
        public shycle(string name, string path) {
            if (name == null) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62084), shyhmb.dpdmfl(957)));
            if (path == null) throw new System.ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 61539), shyhmb.dpdmfl(958)));
            kibnts = name;
            kibntt = path;
            }

        public void uetmei() {
            if (kibntu == 0)
                startTime = System.DateTime.UtcNow;
            else
                endTime = System.DateTime.UtcNow;
            kibntu += 1;
            }
        }
    }
