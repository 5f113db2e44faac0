/*
 * Builds message strings from a dobtvg record by joining fixed lookup fragments with rvwqxo,
 * rvwqxp and rvwqxq. Each builder that takes a detail parameter appends a separator and the detail
 * only when the detail is non-empty. EnsureSuffix normalizes rvwqxp and rvwqxq before they are
 * embedded, so the same values read consistently across every message.
 */
namespace Iron.BarCode.Extensions
{
    internal static class dobufm
    {
        /// <summary>
        /// Six parts are placed at positions chosen by constants and concatenated; string.Concat
        /// treats any null slot as empty.
        /// </summary>
        public static string eqwbiv(dobtvg info)
        {
            string[] parts = new string[dobuln.cqlxap(46)];
            parts[dobuln.cqlxap(1)] = dobulm.cqlxam(58021);
            parts[dobuln.cqlxap(0)] = info.rvwqxo;
            parts[dobuln.cqlxap(2)] = dobulm.cqlxam(57989);
            parts[dobuln.cqlxap(4)] = EnsureSuffix(info.rvwqxp);
            parts[dobuln.cqlxap(3)] = dobulm.cqlxam(60786);
            parts[dobuln.cqlxap(47)] = EnsureSuffix(info.rvwqxq);
            return string.Concat(parts);
        }
        public static string eqwbiw(dobtvg info, string detail = null)
        {
            string text = dobulm.cqlxam(60840) + info.rvwqxo + dobulm.cqlxam(60926) + EnsureSuffix(info.rvwqxq);
            if (!string.IsNullOrEmpty(detail))
            {
                text = text + dobulm.cqlxam(60541) + detail;
            }
            return text;
        }
        public static string eqwbix(dobtvg info, string detail = null)
        {
            string text = string.Concat(dobulm.cqlxam(60482), info.rvwqxo, dobulm.cqlxam(60631), EnsureSuffix(info.rvwqxp), dobulm.cqlxam(61284));
            if (!string.IsNullOrEmpty(detail))
            {
                text = text + dobulm.cqlxam(61322) + detail;
            }
            return text;
        }
        public static string eqwbiy(dobtvg info, string detail = null)
        {
            string text = info.rvwqxo + dobulm.cqlxam(61327) + EnsureSuffix(info.rvwqxp) + dobulm.cqlxam(59664);
            if (!string.IsNullOrEmpty(detail))
            {
                text = text + dobulm.cqlxam(59837) + detail;
            }
            return text;
        }
        /// <summary>
        /// Takes two free strings instead of a dobtvg and joins them with three fixed fragments.
        /// </summary>
        public static string eqwbiz(string first, string second, string detail = null)
        {
            string text = string.Concat(dobulm.cqlxam(59794), first, dobulm.cqlxam(59842), second, dobulm.cqlxam(59520));
            if (!string.IsNullOrEmpty(detail))
            {
                text = text + dobulm.cqlxam(60218) + detail;
            }
            return text;
        }
        /// <summary>
        /// Only whether flag has a value matters, so true and false return the same text.
        /// </summary>
        public static string eqwbja(bool? flag = null)
        {
            if (flag.HasValue)
            {
                return dobulm.cqlxam(60409);
            }
            return dobulm.cqlxam(60223);
        }
        /// <summary>
        /// Null or empty input gives an empty string. A value without the second marker gets the
        /// first marker appended, unless it already ends with it, and then the second marker. A
        /// value already holding the second marker is returned unchanged, so repeat calls give the
        /// same result.
        /// </summary>
        private static string EnsureSuffix(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            if (!value.Contains(dobulm.cqlxam(60070)))
            {
                if (!value.EndsWith(dobulm.cqlxam(60057)))
                {
                    value += dobulm.cqlxam(60057);
                }
                value += dobulm.cqlxam(60070);
            }
            return value;
        }
    }
}
