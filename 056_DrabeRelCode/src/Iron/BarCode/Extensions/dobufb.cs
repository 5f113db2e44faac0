using IronSoftware.Licenses.Properties;
using IronSoftware.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Iron.BarCode.Extensions.dobufm;

namespace Iron.BarCode.Extensions
{
    // Licence API for Revoking Licences

    internal static class dobufb
    {
        /// <summary>
        /// Checks to see if a licence key has been revoked.
        /// </summary>
        /// <param name="qvmrir">The key value to look up.</param>
        /// <param name="qvmrit">Output message.</param>
        /// <returns>True if the key was revoked.</returns>
        public static bool wlrfeh(string qvmrir, dobtvg qvmris, out string qvmrit)
        {
            // Set first so that every return leaves the out value defined.
            qvmrit = null;

            // A blank key is never reported as revoked.
            if (string.IsNullOrWhiteSpace(qvmrir))
                return false;

            // The embedded list is read and parsed again on every call.
            string jsonString = GetJSONFileAsString();
            List<dobugg> licenseKeyRevocationList = dobufb.wlrfei(jsonString);

            // Exact, case-sensitive match on ysgfuy; only the first matching entry counts.
            dobugg cachedRevocation = licenseKeyRevocationList.Find(i => i.ysgfuy == qvmrir);

            // Found a match, so revoke
            if (cachedRevocation != null && cachedRevocation.saviez)
            {
                // A matching entry whose saviez is false does not revoke.
                qvmrit = eqwbix(qvmris, cachedRevocation.saview);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deserializes the revocation list.
        /// </summary>
        /// <param name="qvmrir">JSON in a string</param>
        public static List<dobugg> wlrfei(string qvmrir)
        {
            // Malformed JSON or a JSON null both yield an empty list, so a broken resource revokes
            // nothing.
            try
            {
                var revocationList = JsonConvert.DeserializeObject<List<dobugg>>(qvmrir);

                return revocationList ?? new List<dobugg>();
            }
            catch (Exception e)
            {
                IronSoftware.Logger.Log($"Failed to get the deserialized object, there might be syntax error in one of the environment variables you have set. Exeption message: {e.Message}", ConsoleColor.DarkCyan);

                return new List<dobugg>();
            }
        }

        public static string wlrfej(List<dobugg> qvmrir)
        {
            var json = JsonConvert.SerializeObject(qvmrir, Formatting.Indented);

            return json;
        }

        /// <summary>
        /// Gets the embedded JSON revocation list.
        /// </summary>
        private static String GetJSONFileAsString()
        {
            // Read string from the embedded resource
            byte[] myInfoPhrases = Resources.vaxwsv;
            // StreamReader uses UTF-8 unless a byte order mark says otherwise.
            using (MemoryStream memoryStreamCopy = new MemoryStream(myInfoPhrases))
            {
                using (StreamReader streamReader = new StreamReader(memoryStreamCopy))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
    }
}
