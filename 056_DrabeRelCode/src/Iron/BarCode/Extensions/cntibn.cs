using System;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// A static helper class that builds product and user agent strings.
    /// </summary>
    internal static class cntibn {
        /// <summary>
        /// Returns the product name with its versions
        /// </summary>
        public static string yaldel(cnthrf product) {
            // Both version fields go through AppendVersionMarker, so a missing version adds
            // nothing between the fixed parts.
            return cntiij.hvdwhf(61360) + product.vxmbmq + cntiij.hvdwhf(60980) + AppendVersionMarker(product.vxmbmr) +
                   cntiij.hvdwhf(57649) + AppendVersionMarker(product.vxmbms);
        }

        /// <summary>
        /// Returns the upper-case product name and platform text, followed by the optional user agent.
        /// </summary>
        public static string yaldem(cnthrf product, string userAgent = null) {
            // ToUpper uses the current culture, so the text can differ between machines. A null
            // product name throws here.
            var agent = cntiij.hvdwhf(57742) + product.vxmbmq.ToUpper() + cntiij.hvdwhf(58181) + TrimTrailingMarker(product.vxmbmx) +
                        cntiij.hvdwhf(57949);
            // A null or empty user agent leaves the result without the separator.
            if (!string.IsNullOrEmpty(userAgent)) {
                agent += cntiij.hvdwhf(57887) + userAgent;
            }

            return agent;
        }

        /// <summary>
        /// Returns the product name and version, followed by the optional user agent.
        /// </summary>
        public static string yalden(cnthrf product, string userAgent = null) {
            // A null or empty version adds nothing between the fixed parts.
            var agent = cntiij.hvdwhf(58032) + product.vxmbmq + cntiij.hvdwhf(58830) + AppendVersionMarker(product.vxmbmr) +
                        cntiij.hvdwhf(58415);
            // The separator is added only together with a non-empty user agent.
            if (!string.IsNullOrEmpty(userAgent)) {
                agent += cntiij.hvdwhf(59237) + userAgent;
            }

            return agent;
        }

        /// <summary>
        /// Returns the product name and version [and optional user agent string]
        /// </summary>
        public static string yaldeo(cnthrf product, string userAgent = null) {
            // No fixed prefix here, unlike the other builders; the text starts with the product
            // name.
            var agent = product.vxmbmq + cntiij.hvdwhf(59190) + AppendVersionMarker(product.vxmbmr);
            if (!string.IsNullOrEmpty(userAgent)) {
                agent += cntiij.hvdwhf(59054) + userAgent;
            }

            return agent;
        }

        /// <summary>
        /// Creates a User Agent string for HTTP requests, using the provided parameters.
        /// </summary>
        /// <param name="targetClient">The name of an HTTP client</param>
        /// <param name="targetClientVersion">An HTTP client version number</param>
        /// <param name="csharpClientName">A client name</param>
        /// <param name="userAgent">A pre-existing User Agent string, that will be appended to the new string, if provided.</param>
        public static string yaldep(string targetClient, int targetClientVersion, string csharpClientName, string userAgent = null) {
            // The version number is formatted with the current culture. Null string arguments
            // concatenate as empty text.
            var str = cntiij.hvdwhf(59059) + targetClient + cntiij.hvdwhf(63862) +
                      string.Format(cntiij.hvdwhf(63822), targetClientVersion) + cntiij.hvdwhf(63783) + csharpClientName +
                      cntiij.hvdwhf(63931);
            if (!string.IsNullOrEmpty(userAgent)) {
                str = str + cntiij.hvdwhf(63670) + userAgent;
            }

            return str;
        }

        /// <summary>
        /// Takes an optional nullable Boolean value. Returns a string telling whether it has a value.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string yaldeq(bool? value = null) => value.HasValue ? cntiij.hvdwhf(64260) : cntiij.hvdwhf(63642);

        /// <summary>
        /// Returns the project name combined with the .NET version
        /// </summary>
        public static string yalder(string dotnetVersion, string projectAssemblyName) {
            // Neither argument is checked; a null concatenates as empty text.
            return cntiij.hvdwhf(64111) + projectAssemblyName + cntiij.hvdwhf(64835) + dotnetVersion + cntiij.hvdwhf(64814);
        }

        /// <summary>
        /// Returns a tag that holds a major and minor version number
        /// </summary>
        public static string yaldes(int major, int minor) {
            // The numbers are formatted with the current culture.
            return cntiij.hvdwhf(65010) + string.Format(cntiij.hvdwhf(64980), major, minor) + cntiij.hvdwhf(64619);
        }

        private static string TrimSuffixes(string target) {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(target))
                return string.Empty;
            var result = target;
            // At most one of the first two suffixes is removed. The third check then runs on what
            // remains, so two suffixes can go in one call.
            if (result.EndsWith(cntiij.hvdwhf(65046)))
                result = result.Substring(cntiik.hvdwhi(1), result.Length - cntiik.hvdwhi(72));
            else if (result.EndsWith(cntiij.hvdwhf(65055)))
                result = result.Substring(cntiik.hvdwhi(1), result.Length - cntiik.hvdwhi(10));
            if (result.EndsWith(cntiij.hvdwhf(65253)))
                result = result.Substring(cntiik.hvdwhi(1), result.Length - cntiik.hvdwhi(0));
            return result;
        }

        /// <summary>
        /// Returns the text without its trailing marker, if it has one.
        /// </summary>
        private static string TrimTrailingMarker(string text) {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            if (text.EndsWith(cntiij.hvdwhf(65255)))
                text = text.Substring(cntiik.hvdwhi(1), text.Length - cntiik.hvdwhi(0));
            return text;
        }

        /// <summary>
        /// Appends the version markers to a version string unless it already contains them.
        /// </summary>
        private static string AppendVersionMarker(string version) {
            // A missing version stays empty, so no markers are added to nothing.
            if (string.IsNullOrEmpty(version)) {
                return string.Empty;
            }

            // When the marker is already present, the text is returned unchanged, so repeated
            // calls don't stack markers.
            if (!version.Contains(cntiij.hvdwhf(65257))) {
                // Prevents a doubled first marker when the version already ends with it.
                if (!version.EndsWith(cntiij.hvdwhf(65276))) {
                    version += cntiij.hvdwhf(65276);
                }

                version += cntiij.hvdwhf(65257);
            }

            return version;
        }
    }
}
