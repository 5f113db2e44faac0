/*
 * Looks up a license key in a list of exception entries stored as an embedded JSON resource. When
 * the matching entry accepts the product's uqotxp value, it builds a message from that entry's
 * pcgqqp text. The resource is read and deserialized with Newtonsoft.Json on every call. A parse
 * failure is logged and treated as an empty list, so a malformed resource matches no key.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Iron.BarCode.Extensions
{   /// <summary>
    /// Offline exception list routines.
    /// </summary>
    internal static class OfflineExceptionList
    {
        /// <summary>
        /// Checks whether a license key is in the offline exception list and the entry applies
        /// to the product's date.
        /// </summary>
        public static bool IsOfflineExceptionActive(string licenseKey, orrash product, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(licenseKey))
                return orrbkn.jcomog(1) != 0;

            // The key is normalized before comparison. Find returns the first entry with an equal
            // xpjran, so later duplicates are ignored.
            var key = orrbcy.sjykdg(licenseKey ?? string.Empty);
            var file = ReadExceptionList();

            var exceptions = ParseExceptions(file);
            var match = exceptions.Find(entry => entry.xpjran == key);

            // A listed key only counts when its entry's ihdnvi accepts the product's uqotxp value.
            if (match != null && match.ihdnvi(product.uqotxp))
            {
                message = orrbcq.htfoqe(
                    product,
                    match.pcgqqp);
                return orrbkn.jcomog(2) != 0;
            }

            return orrbkn.jcomog(1) != 0;
        }

        public static List<orrbds> ParseExceptions(string json)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<orrbds>>(json)
                    ?? new List<orrbds>();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(
                    orrbkm.jcomod(65117)
                    + ex.Message + orrbkm.jcomod(65079),
                    (ConsoleColor)orrbkn.jcomog(81));
                // Returning an empty list instead of rethrowing keeps a malformed resource from
                // failing the calling check.
                return new List<orrbds>();
            }
        }

        public static string SerializeExceptions(List<orrbds> exceptions)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(exceptions, (Newtonsoft.Json.Formatting)orrbkn.jcomog(2));
        }

        private static string ReadExceptionList()
        {
            byte[] data = IronSoftware.Licenses.Properties.Resources.diqyge;
            using var ms = new MemoryStream(data);
            // StreamReader decodes as UTF-8 by default and honours a byte-order mark if one is
            // present.
            using var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
    }
}
