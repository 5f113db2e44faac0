using System;

namespace Iron.BarCode.Extensions
{
    static class LicenseTextBuilder
    {

        /// <summary>
        /// The result ends inside an open parenthesis, which is left unclosed.
        /// </summary>
        public static string FormatSummary(orrash signature)
        {
            return "Le" + "ga" +
                ".A" + "++ " +
                "Ke" + "" + "Y(" + signature.uqotxq + ") | " +
                "Op" + "" + "ti" + "on" + "_" + EnsureSuffix(signature.uqotxr) +
                "_U" + "se" + "(" +
                EnsureSuffix(signature.uqotxs);
        }

        public static string FormatApplicationId(orrash signature, string suffix = null)
        {
            return FormatApplicationIdForMode(signature, 0, suffix);
        }

        /// <summary>
        /// Any non-zero mode leaves the upper-cased key out of the ID. A null prefix falls back to
        /// the default prefix.
        /// </summary>
        public static string FormatApplicationIdForMode(orrash signature, orrbdj mode, string suffix = null, string prefix = null)
        {
            string keyPart = mode != 0 ? "" : "-" + signature.uqotxq.ToUpper() + "A";
            string result = (prefix ?? "IO" + "DP") + ".AP" + "PT" + keyPart + "-" +
                "." + TrimSuffix(signature.uqotxx) +
                "-D" + "" + "A" + "T" + "QU" + "IRI" + "ED";
            // The suffix is joined with "-" only when it is non-empty, the same as in the other
            // Format methods.
            if (!string.IsNullOrEmpty(suffix))
                result += "-" + suffix;
            return result;
        }

        public static string FormatDataKey(orrash signature, string suffix = null)
        {
            // The key appears twice, with an empty segment between the copies.
            string result = "MS" + "SCL." + "DAAP." + signature.uqotxq + "." + "." +
                signature.uqotxq + "." + TrimSuffix(signature.uqotxx) + ".";
            if (!string.IsNullOrEmpty(suffix))
                result += "-" + suffix;
            return result;
        }

        public static string FormatApplicationKey(orrash signature, string suffix = null)
        {
            string result = "MS" + "SC" + "L.A" + "PP" + "L." + signature.uqotxq + "." + "." +
                signature.uqotxq + "-" + "-" + "." + EnsureSuffix(signature.uqotxr) + "." + TrimSuffix(signature.uqotxx) + ".";
            if (!string.IsNullOrEmpty(suffix))
                result += "-" + suffix;
            return result;
        }

        public static string FormatProductKey(orrash signature, string suffix = null)
        {
            string result = "IO" + "DP" + ".AP" + "PLI" + signature.uqotxq + "." + "." +
                EnsureSuffix(signature.uqotxr) + "-";
            if (!string.IsNullOrEmpty(suffix))
                result += "-" + suffix;
            return result;
        }

        public static string FormatShortKey(orrash signature, string suffix = null)
        {
            string result = signature.uqotxq + "." + "." + EnsureSuffix(signature.uqotxr);
            if (!string.IsNullOrEmpty(suffix))
                result += "-" + suffix;
            return result;
        }

        /// <summary>
        /// The number is formatted with the current culture.
        /// </summary>
        public static string FormatEvaluationKey(string product, int number, string revision, string extra = null)
        {
            string result = "IO" + "DP" + ".B" + "AR" + "COD" + "E." + product + "" + "." +
                "." + string.Format("{0}", number) + ".R" + revision + ".D.E" + "val" + "uat" + ": ";
            if (!string.IsNullOrEmpty(extra))
                result += extra;
            return result;
        }

        public static string FormatNotifyState(bool? notify = null)
        {
            // Returns "UnKnown" only for null. Both true and false give an empty string.
            return notify == null ? "UnKnown" : "";
        }

        public static string FormatVersionInfo(string licenseType, string version)
        {
            return "V" + "ersi" + "on:" + version +
                " Licens" + "eType:" +
                licenseType +
                "";
        }

        public static string FormatHookResult(int first, int second)
        {
            return "Ho" + "ok" + "" + "e" + "d " + "(s" + "uccess): " +
                string.Format("({0}, {1})", first, second) +
                "[E" + "" + "RR" + "O" + "" + ":" + "]";
        }

        private static string TrimArchitectureSuffix(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            string result = value;
            if (result.EndsWith("64"))
            {
                result = result.Substring(0, result.Length - 6);
            }
            else if (result.EndsWith("32"))
            {
                result = result.Substring(0, result.Length - 5);
            }

            if (result.EndsWith("-"))
            {
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// Drops only the final "S" of a value ending in "DS", so "ABCDS" becomes "ABCD". Null and
        /// empty become an empty string.
        /// </summary>
        private static string TrimSuffix(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;

            if (value.EndsWith("DS"))
            {
                value = value.Substring(0, value.Length - 1);
            }

            return value;
        }

        /// <summary>
        /// Values that already contain "-" are returned as they are. Otherwise "L" is added unless
        /// present, then "-", so "Lite" becomes "LiteL-" and "FULL" becomes "FULL-".
        /// </summary>
        private static string EnsureSuffix(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            if (!value.Contains("-"))
            {
                if (!value.EndsWith("L"))
                {
                    value += "L";
                }

                value += "-";
            }

            return value;
        }
    }
}
