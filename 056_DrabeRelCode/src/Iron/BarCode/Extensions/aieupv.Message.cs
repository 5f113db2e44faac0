using System;


namespace Iron.BarCode.Extensions
{

    /// <summary>
    /// Provides message formatting functionality to create thorough license messages about 
    /// the license key in use
    /// </summary>
    internal static class LicenseMessages
    {
        /// <summary>
        /// Message for UnAuthorized Host
        /// </summary>
        /// <returns></returns>
        public static string GetUnauthorizedHostMessage(aieuga dll)
        {
            return $"Unauthorized host: {dll.uqhewv} " +
                  $" license creation time : {AppendUtc(dll.uqheww)}" +
                  $", license expiry time : {AppendUtc(dll.uqhewx)}";
        }

        /// <summary>
        /// Message for a license key that has expired
        /// </summary>
        public static string GetExpiredMessage(aieuga dll, string reason = null)
        {
            var expiry = "The license key has expired"
            + $" : {dll.uqhewv} " +
              $", license expiry time : {AppendUtc(dll.uqhewx)}";

            // The reason follows the expiry time directly, after a trailing space with no
            // separator.
            if (!string.IsNullOrEmpty(reason))
            {
                expiry += $"Reason: {reason}";
            }

            return expiry;
        }

        /// <summary>
        /// Message for a domain that is restricted/denied
        /// </summary>
        public static string GetDeniedDomainMessage(aieuga dll, string reason = null)
        {
            var expiry = $"This domain has been locked to prevent further use:" +
                $" : {dll.uqhewv} " +
                $" license creation time : {AppendUtc(dll.uqheww)}";

            if (!string.IsNullOrEmpty(reason))
            {
                expiry += $"Reason: {reason}";
            }


            return expiry;
        }


        /// <summary>
        /// Message for when the license key is not set
        /// </summary>
        public static string GetLicenseNotSetMessage(aieuga dll, string reason = null)
        {
            var expiry = $"{dll.uqhewv}" +
                $" : LICENSE CREATION TIME : {AppendUtc(dll.uqheww)}";

            if (!string.IsNullOrEmpty(reason))
            {
                expiry += $" . {reason}";
            }
            return expiry;
        }

        /// <summary>
        /// Message for when the running version does not match the licensed dll namespace
        /// </summary>
        public static string GetVersionMismatchMessage(string runningVersion, string licensedNamespace, string reason = null)
        {
            // The newline comes before the comma, so the second line of the message begins with ",
            // but".
            var expiry = $"Version mismatch! Running application is of nuget version :" +
                $" {runningVersion}\n, but the license resides in dll namespace : {licensedNamespace}";

            if (!string.IsNullOrEmpty(reason))
            {
                expiry += $" . {reason}";
            }
            return expiry;
        }

        /// <summary>
        /// Describes whether the license was read from the cache or not
        /// </summary>
        /// <returns></returns>
        public static string GetCacheDescription(bool? cachedResponse = null)
        {
            // Both null and false give the not-cached text.
            if (!cachedResponse.HasValue || !cachedResponse.Value)
            {
                return "This license was not read from the cache";
            }
            else
            {
                return "This license was read from the cache";
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string rather than " UTC". Text already containing
        /// "UTC" anywhere is left unchanged, so "12:00" becomes "12:00 UTC".
        /// </summary>
        private static string AppendUtc(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            if (!str.Contains("UTC"))
            {
                if (!str.EndsWith(" "))
                {
                    str += " ";
                }
                str += "UTC";
            }
            return str;
        }
    }
}
