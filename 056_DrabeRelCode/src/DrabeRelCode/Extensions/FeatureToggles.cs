/*
 * Holds process-wide static toggles: each option reports DefaultEnabled until its setter switches
 * it to a value computed from upnrho.qvqupb(3).
 */
namespace DrabeRelCode.Extensions {
    internal sealed class FeatureToggles {
        public static bool DefaultEnabled {
            set {
                defaultEnabled = value;
            }
            get {
                return defaultEnabled;
            }
        }
        private static bool defaultEnabled;
        /// <summary>
        /// The setter stores no option value, only whether the option is overridden, so assigning
        /// false makes the getter fall back to DefaultEnabled again.
        /// </summary>
        public static bool FirstOptionEnabled {
            set {
                firstOptionOverridden = value;
            }
            get {
                if (!(firstOptionOverridden)) {
                    return DefaultEnabled;
                }
                return ((upnrho.qvqupb(3) != 0));
            }
        }
        private static bool firstOptionOverridden;
        /// <summary>
        /// Works like FirstOptionEnabled, with its own override flag.
        /// </summary>
        public static bool SecondOptionEnabled {
            set {
                secondOptionOverridden = value;
            }
            get {
                if (!(secondOptionOverridden)) {
                    return DefaultEnabled;
                }
                return ((upnrho.qvqupb(3) != 0));
            }
        }
        private static bool secondOptionOverridden;
    }
}
