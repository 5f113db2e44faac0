/*
 * Plain data holder for one analytics event: public string fields for its descriptors and
 * environment details, plus an int value whose default comes from kytdkl.bpqynq(2).
 */
using DrabeRelCode.Extensions;


namespace IronSoftware.Analytics.Events
{
    internal class AnalyticsEvent
    {
        public string library;
        public string type;
        public string reason;
        public string action;
        public string category;
        public string label;
        public int value = kytdkl.bpqynq(2);
        public string source;
        public string os;
        public string build;
        public string runtime;
        public string assembly_version;
        public string use_case;
        public string process;
        public string token;
        public string lang;
        public string app;
    }
}
