/*
 * Holds a fixed list of four file names that are probed for JSON settings. It also maps a
 * ConfigFileType to the file extension used when searching directories for config files of that
 * kind.
 */
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    static class ConfigFiles
    {
        /// <summary>
        /// Returns the same static list instance on every call, so a caller that adds or removes
        /// entries changes what every later lookup sees.
        /// </summary>
        public static List<string> KnownFiles
        {
            get
            {
                return _configFiles;
            }
        }
        static readonly List<string> _configFiles = new List<string>()
        {
            EncodedStrings.Decode(52825),
            EncodedStrings.Decode(52782),
            EncodedStrings.Decode(52747),
            EncodedStrings.Decode(52759)
        };

        public static class FileExtensions
        {
            public const string Config = "config";
            public const string Json = "json";

            /// <summary>
            /// Returns null for any type other than Json and Xml.
            /// </summary>
            public static string GetExtension(ConfigFileType type)
            {
                switch (type)
                {
                    case ConfigFileType.Json:
                        return EncodedStrings.Decode(52973);
                    case ConfigFileType.Xml:
                        return EncodedStrings.Decode(52966);
                    default:
                        {
                            return null;
                        }

                }
            }
        }
    }
}
