using System;
using System.Collections.Generic;


namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Checks software against the embedded list of denied software.
    /// </summary>
    internal static class DeniedSoftwareChecker
    {
        /// <summary>
        /// Returns true only when an entry in the embedded list matches aType exactly and has
        /// arnvlr set. Only then is message filled; otherwise it stays null.
        /// </summary>
        public static bool IsSoftwareDenied(string aType, aieuga dll, out string message)
        {
            var software = new
            {
                value = aType
            };

            message = null;

            // A null, empty or whitespace-only name is never denied, and the embedded list is not
            // read at all.
            if (string.IsNullOrWhiteSpace(software.value))
            {
                return false;
            }


            // Go and see if the software is in the list of denied software
            string json = ReadDeniedSoftwareJson();
            // Deserialize the JSON string into a list of software entries
            List<aieuqu> softwareList = DeserializeSoftwareList(json);

            // Check if the specific software is in the list
            aieuqu deniedSoftware = softwareList.Find(ut => ut.vwywxt == software.value);

            // The property pattern also covers a null result from Find, so both a missing entry
            // and an entry with arnvlr false fall through to false.
            if (deniedSoftware is { arnvlr: true })
            {
                // The software is denied
                message = LicenseMessages.GetDeniedDomainMessage(dll, deniedSoftware.arnvlo);
                return true;
            }

            // The software is not denied or the rule set is corrupted,
            // either way, keep going and assume standard licensing measurements.
            return false;
        }

        /// <summary>
        /// Helper method to deserialize a JSON string into a list of software entries.
        /// </summary>
        /// <param name="json">The JSON string representing the software list.</param>
        /// <returns>A List of software entries.</returns>
        public static List<aieuqu> DeserializeSoftwareList(string json)
        {
            // A JSON "null" literal or any parse failure yields an empty list. A corrupted
            // resource therefore denies nothing.
            try
            {
                var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<aieuqu>>(json) ?? new List<aieuqu>();
                return list;
            }
            catch (Exception exception)
            {
                IronSoftware.Logger.Log($"Failed to deserialize DeniedSoftwareArray.json: {exception.Message}", ConsoleColor.DarkYellow);
                return new List<aieuqu>();
            }
        }
        public static string SerializeSoftwareList(List<aieuqu> softwareList)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(softwareList, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Reads the bytes with StreamReader's default UTF-8 decoding, which honours a byte-order
        /// mark if one is present.
        /// </summary>
        private static string ReadDeniedSoftwareJson()
        {
            // The resource is embedded in the assembly as a byte array
            byte[] resourceBytes = IronSoftware.Licenses.Properties.Resources.osxbap;

            using (var stream = new System.IO.MemoryStream(resourceBytes))
            using (var reader = new System.IO.StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
