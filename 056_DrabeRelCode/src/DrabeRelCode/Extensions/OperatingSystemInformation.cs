/*
 * Builds an immutable record of the running operating system's identifier, product name, version
 * and service pack or release label. Static factory methods gather these values: Create combines a
 * platform search with a table from version to label, CreateWindows reads the version the runtime
 * reports, and CreateMacOs reads its version from the output of external processes. On the macOS
 * path, RunProcess output is parsed either as a Version or as JSON and then mapped to a release
 * label. Every factory returns null instead of an instance when its lookup fails.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json.Linq;

#pragma warning disable 1591 ,1572,1573
namespace DrabeRelCode.Extensions
{
    internal sealed partial class OperatingSystemInformation
    {
        private readonly string _name;
        private readonly string _productName;
        private readonly Version _version;
        private readonly string _servicePackLevel;

        /// <summary>
        /// A null service pack level is stored as an empty string, so ServicePackLevel never
        /// returns null.
        /// </summary>
        public OperatingSystemInformation(string id, string productName, Version version, string servicePackLevel = null)
        {
            _productName = productName;
            _name = id;
            _version = version;
            _servicePackLevel = servicePackLevel ?? string.Empty;
        }

        /// <summary>
        /// Gets the name of this operating system.
        /// </summary>
        public string Name => _productName;

        /// <summary>
        /// Gets the identifier of this operating system.
        /// </summary>
        public string ProductName => _name;

        /// <summary>
        /// Gets the version of this operating system.
        /// </summary>
        public Version Version => _version;

        /// <summary>
        /// Gets the service pack level of this operating system.
        /// </summary>
        public string ServicePackLevel => _servicePackLevel;

        public override string ToString()
        {
            return $"OperatingSystem: Name='{Name}', ProductName='{ProductName}', Version='{Version}', ServicePackLevel='{ServicePackLevel}'";
        }

        #region Operating system detection methods

        /// <summary>
        /// Creates a new instance of a <see cref="OperatingSystemInformation"/> set up with
        /// the current operating system information.
        /// </summary>
        public static OperatingSystemInformation Create()
        {
            // determine the running operating system
            if (!TrySearchPlatform(out var productName, out var version))
                return null;

            // The identifier is the lower-cased product name. The label argument may be null when
            // no table entry matches, and the constructor then stores an empty string.
            return new OperatingSystemInformation(productName.ToLowerInvariant(), productName, version, TrySearchOsVersion(productName, version));
        }

        /// <summary>
        /// Creates a new instance of a <see cref="OperatingSystemInformation"/> set up with
        /// Windows operating system information.
        /// </summary>
        public static OperatingSystemInformation CreateWindows()
        {
            // The version comes straight from Environment.OSVersion, and a null version makes the
            // method return null rather than build an instance.
            var version = GetWindowsVersion();

            // no version -> no windows
            return version == null ? null : new OperatingSystemInformation("windows", "Windows", version, GetServicePackName(version));
        }

        /// <summary>
        /// Creates a new instance of a <see cref="OperatingSystemInformation"/> set up with
        /// Macintosh operating system (MacOS/OsX) information.
        /// </summary>
        public static OperatingSystemInformation CreateMacOs()
        {
            var version = GetMacOsVersion();

            // no version -> no mac
            return version == null ? null : new OperatingSystemInformation("mac", "Macintosh", version, GetMacOsReleaseName(version));
        }

        private static Version GetWindowsVersion()
        {
            return System.Environment.OSVersion.Version;
        }

        private static string TrySearchOsVersion(string productName, Version version)
        {
            // Matching ignores case because the product name is lower-cased before the
            // comparisons. A name that matches neither branch yields null.
            var name = productName.ToLowerInvariant();

            if (name == "")
            {
                // Only the major version selects the label, so for example 10.2 and 10.9 give the
                // same result. Any major that is not listed returns null.
                switch (version.Major)
                {
                    case 10:
                        return "";
                    case 9:
                        return "";
                    case 8:
                        return "";
                    default:
                        return null;
                }
            }

            if (name == "")
            {
                switch (version.Major)
                {
                    case 16:
                        return "";
                    case 18:
                        return "";
                    case 20:
                        return "";
                    default:
                        return null;
                }
            }

            return null;
        }

        private static Version GetMacOsVersion()
        {
            Version version;
            // The product version probe runs first. The software version probe, which starts a
            // second process, runs only when the first gives no parseable version.
            if (TryReadProductVersion(out version))
                return version;

            if (!TryReadSoftwareVersion(out version))
                return null;

            return version;
        }

        private static bool TryReadSoftwareVersion(out Version version)
        {
            version = null;

            var output = RunProcess("", "");
            if (string.IsNullOrEmpty(output))
                return false;

            // The output is parsed as a JSON object, and the method takes the array under one key
            // and a property of its first element. Null-conditional steps turn a missing key or an
            // empty array into a false return, but JObject.Parse still throws on output that is
            // not JSON.
            var entries = JObject.Parse(output)[""];
            var firstEntry = entries?.FirstOrDefault();
            var osVersion = firstEntry?[""]?.ToString();
            if (string.IsNullOrEmpty(osVersion))
                return false;

            // The text is split on spaces and the second token is kept, so text such as 'A 10.15.7
            // (X)' yields '10.15.7'. A one-word value gives null, so the method returns false.
            var versionText = osVersion.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1);
            if (string.IsNullOrEmpty(versionText))
                return false;

            // Version.TryParse needs two to four dot-separated numbers, so a bare major such as
            // '11' fails here.
            return Version.TryParse(versionText, out version);
        }

        private static bool TryReadProductVersion(out Version version)
        {
            version = null;

            var output = RunProcess("", "");
            if (string.IsNullOrEmpty(output))
                return false;

            // The whole trimmed output must parse as a version, for example '10.15.7'. Any extra
            // text makes this return false.
            return Version.TryParse(output, out version);
        }

        private static string GetMacOsReleaseName(Version version)
        {
            // For major 10, the minor number picks the label, covering minors 0 through 15. Major
            // 11 gives one label whatever its minor, and every other major returns null.
            if (version.Major == 10)
            {
                switch (version.Minor)
                {
                    case 0:
                        return "";
                    case 1:
                        return "";
                    case 2:
                        return "";
                    case 3:
                        return "";
                    case 4:
                        return "";
                    case 5:
                        return "";
                    case 6:
                        return "";
                    case 7:
                        return "";
                    case 8:
                        return "";
                    case 9:
                        return "";
                    case 10:
                        return "";
                    case 11:
                        return "";
                    case 12:
                        return "";
                    case 13:
                        return "";
                    case 14:
                        return "";
                    case 15:
                        return "";
                    default:
                        return null;
                }
            }

            if (version.Major == 11)
                return "";

            return null;
        }

        private static string GetServicePackName(Version version)
        {
            return null;
        }

        private static string Capitalize(string text)
        {
            if (text.Length > 0)
                return char.ToUpperInvariant(text[0]).ToString() + text.Substring(1).ToLowerInvariant();

            return text.ToUpperInvariant();
        }

        private static string RunProcess(string fileName, string arguments)
        {
            // Standard output can only be redirected when UseShellExecute is false. The process
            // object is disposed when the method returns.
            using (var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = arguments,
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                }
            })
            {
                // Exceptions from Start, such as one for a missing executable, are not caught here
                // and reach the caller.
                if (!process.Start())
                    return string.Empty;

                process.WaitForExit();
                // Output is read after the process exits. Trailing whitespace such as the final
                // newline is trimmed so that callers can parse the text directly.
                return process.StandardOutput.ReadToEnd().TrimEnd();
            }
        }

        #endregion
    }
}
