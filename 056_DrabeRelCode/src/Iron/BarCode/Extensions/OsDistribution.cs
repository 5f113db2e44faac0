/*
 * Detects the host operating system and describes it as an immutable record of a code, a display
 * name, a Version and an extra name string. DetectCurrent picks Windows, Linux or macOS by
 * checking an environment variable and marker files, then calls the matching factory; any factory
 * returns null when it cannot read a version. Linux data come from parsing a release file, while
 * Windows, macOS and Android take Environment.OSVersion. Extra names are looked up from the major
 * version, or for one macOS major from the minor version, and two helpers read versions from the
 * output of external commands run through RunCommand.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Iron.BarCode.Extensions
{
    internal class OsDistribution
    {
        private readonly string name;
        public string Name
        {
            get
            {
                return name;
            }
        }
        private readonly string code;
        public string Code
        {
            get
            {
                return code;
            }
        }
        private readonly Version osVersion;
        public Version OsVersion
        {
            get
            {
                return osVersion;
            }
        }
        /// <summary>
        /// Never null after construction, because the constructor turns a null argument into an
        /// empty string.
        /// </summary>
        private readonly string finalString;
        public string FinalString
        {
            get
            {
                return finalString;
            }
        }


        internal OsDistribution(string code, string name, Version version, string finalString = null)
        {
            this.name = name;
            this.code = code;
            osVersion = version;

            this.finalString = finalString ?? string.Empty;
        }

        /// <summary>
        /// Returns null for an unrecognised environment or when the chosen factory cannot determine
        /// a version.
        /// </summary>
        public static OsDistribution DetectCurrent()
        {
            var environment = DetectEnvironment();
            OsDistribution distribution;
            {
                switch (environment)
                {
                    case EnvironmentKind.Windows:
                        distribution = GetWindows();
                        break;
                    case EnvironmentKind.Linux:
                        distribution = GetLinux();
                        break;
                    case EnvironmentKind.MacOS:
                        distribution = GetMac();
                        break;
                    default:
                        distribution = null;
                        break;
                }
            }
            return distribution;
        }

        /// <summary>Returns a <see cref="System.String" /> that represents this instance.</summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Formats the version through a fixed format string; a null OsVersion is allowed here
            // because string.Format writes nothing for a null argument.
            return mkoutv.njytvz(3722) + this.Name + mkoutv.njytvz(3715) + this.Code + mkoutv.njytvz(3740) + string.Format(mkoutv.njytvz(3729), this.OsVersion) + mkoutv.njytvz(3746) + this.FinalString;
        }

        /// <summary>
        /// Uses a fixed version 1.0.0 rather than reading anything from the system.
        /// </summary>
        public static OsDistribution GetIos()
        {
            var distribution =  new OsDistribution(mkoutv.njytvz(3772), mkoutv.njytvz(3764), new Version(1, 0, 0));
            return distribution;
        }

        public static OsDistribution GetLinux()
        {
            // Both the distribution code and a parsable version must be found, otherwise no Linux
            // distribution is reported.
            if (!TryReadOsRelease(out var distroCode, out var systemVersion))
                return null;

            // The code is the lower-case form of the parsed name, while the name keeps the
            // capitalised form.
            return new OsDistribution(distroCode?.ToLowerInvariant(), distroCode, systemVersion, GetLinuxCodeName(distroCode, systemVersion));
        }

        public static OsDistribution GetMac()
        {
            var systemVersion = GetOsVersion();
            if (systemVersion == null)
                return null;

            return new OsDistribution(mkoutv.njytvz(3660), mkoutv.njytvz(3648), systemVersion, GetMacCodeName(systemVersion));
        }

        /// <summary>
        /// Unlike GetMac, no extra name is looked up, so FinalString ends up empty.
        /// </summary>
        public static OsDistribution GetAndroid()
        {
            var systemVersion = GetOsVersion();
            if (systemVersion != null)
                return new OsDistribution(mkoutv.njytvz(3674), mkoutv.njytvz(3678), systemVersion);

            return null;
        }

        public static OsDistribution GetWindows()
        {
            var systemVersion = GetWindowsVersion();
            if (systemVersion == null)
                return null;

            return new OsDistribution(mkoutv.njytvz(3666), mkoutv.njytvz(3670), systemVersion, GetWindowsCodeName(systemVersion));
        }

        /// <summary>
        /// Any exception from reading the OS version is swallowed and reported as null, which
        /// callers treat as "not detected".
        /// </summary>
        internal static Version GetWindowsVersion()
        {
            try
            {
                return Environment.OSVersion.Version;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Both out values start as null so they are defined on every return path, including the
        /// missing-file case.
        /// </summary>
        internal static bool TryReadOsRelease(out string distroCode, out Version systemVersion)
        {
            distroCode = null;
            systemVersion = null;

            string path = mkoutv.njytvz(3694);
            if (!File.Exists(path))
                return false;

            // Reading the file is outside any try block, so an I/O error here reaches the caller.
            string[] lines = File.ReadAllLines(path);

            bool isDistroVersionParsed = false;
            // Only lines starting with one of two prefixes are examined; when a prefix occurs on
            // several lines, the later line overwrites the earlier result.
            foreach (string item in lines.Where(x => x.StartsWith(mkoutv.njytvz(3152), StringComparison.OrdinalIgnoreCase) || x.StartsWith(mkoutv.njytvz(3156), StringComparison.OrdinalIgnoreCase)))
            {
                if (item.StartsWith(mkoutv.njytvz(3710), StringComparison.OrdinalIgnoreCase))
                {
                    // The first three characters and any surrounding quotes are dropped, then
                    // Capitalize normalises the case, so a value 'FEDORA' becomes "Fedora".
                    string distroName = Capitalize(item.Substring(3).Trim('"', '\'').Replace(mkoutv.njytvz(3698), string.Empty));
                    // An empty value falls back to a fixed default name, so a matching line always
                    // yields a non-null code.
                    distroCode = distroName == null || distroName == "" ? mkoutv.njytvz(3696) : distroName;
                }

                if (item.StartsWith(mkoutv.njytvz(3592), StringComparison.OrdinalIgnoreCase))
                {
                    // The first eleven characters are dropped before the quotes are trimmed.
                    string versionRaw = item.Substring(11).Trim('"', '\'').Replace(mkoutv.njytvz(3698), string.Empty);
                    versionRaw = versionRaw == "" ? mkoutv.njytvz(3588) : versionRaw;
                    // When a fixed marker is absent from the raw text, a fixed suffix is appended
                    // before parsing.
                    if (versionRaw.IndexOf(mkoutv.njytvz(3608), StringComparison.OrdinalIgnoreCase) < 0)
                        versionRaw += mkoutv.njytvz(3614);

                    // Records only whether the last version line parsed; a failed parse also
                    // leaves systemVersion null.
                    isDistroVersionParsed = Version.TryParse(versionRaw, out systemVersion);
                }
            }

            // Success needs both a code and a parsed version; a version line without a name line
            // still returns false.
            bool isSuccessful = !(distroCode == null) & isDistroVersionParsed;

            return isSuccessful;
        }

        /// <summary>
        /// Returns null for any distribution other than the two recognised codes and for any major
        /// version not listed.
        /// </summary>
        private static string GetLinuxCodeName(string distroCode, Version systemVersion)
        {
            if (distroCode == null || systemVersion == null)
                return null;

            string distro;
            // The comparison uses the lower-case code because TryReadOsRelease capitalises the
            // name.
            string lowerCode = distroCode.ToLowerInvariant();
            if (lowerCode == mkoutv.njytvz(3603))
            {
                switch (systemVersion.Major)
                {
                    case 13: distro = mkoutv.njytvz(3629); break;
                    case 12: distro = mkoutv.njytvz(3622); break;
                    case 11: distro = mkoutv.njytvz(3645); break;
                    case 10: distro = mkoutv.njytvz(3636); break;
                    case 9: distro = mkoutv.njytvz(3533); break;
                    case 8: distro = mkoutv.njytvz(3525); break;
                    default: distro = null; break;
                }
            }
            else if (lowerCode == mkoutv.njytvz(3604))
            {
                switch (systemVersion.Major)
                {
                    case 16: distro = mkoutv.njytvz(3550); break;
                    case 18: distro = mkoutv.njytvz(3543); break;
                    case 20: distro = mkoutv.njytvz(3560); break;
                    case 21: distro = mkoutv.njytvz(3554); break;
                    case 22: distro = mkoutv.njytvz(3578); break;
                    case 23: distro = mkoutv.njytvz(3580); break;
                    default: distro = null; break;
                }
            }
            else
            {
                distro = null;
            }

            return distro;
        }

        internal static Version GetOsVersion()
        {
            try
            {
                return Environment.OSVersion.Version;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Runs an external command that prints JSON and takes the second space-separated word of
        /// one field as the version.
        /// </summary>
        private static bool TryGetVersionFromProfiler(out Version version)
        {
            version = null;

            string json = null;
            try
            {
                json =  RunCommand(mkoutv.njytvz(3573), mkoutv.njytvz(3461));
            }
            catch { }
            if (json == null || json == "")
                return false;

            // JObject.Parse is outside the try block, so output that is not valid JSON throws to
            // the caller.
            JObject apiData = JObject.Parse(json);
            JToken volData = apiData[mkoutv.njytvz(3500)]?.FirstOrDefault();
            JToken osData = volData?[mkoutv.njytvz(3505)];
            string osComplete = osData?.ToString();

            if (string.IsNullOrEmpty(osComplete))
                return false;

            // For a field value "Name 12.6" the second token is "12.6"; a value with a single word
            // yields null and the method returns false.
            string osVersion = osComplete?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1);

            return !string.IsNullOrEmpty(osVersion) && Version.TryParse(osVersion, out version);
        }

        private static bool TryGetProductVersion(out Version version)
        {
            version = null;

            string productVersion = null;
            try
            {
                productVersion =  RunCommand(mkoutv.njytvz(3406), mkoutv.njytvz(3398));
            }
            catch { };
            // An empty output or text that Version.TryParse rejects gives false and leaves version
            // null.
            return !string.IsNullOrEmpty(productVersion) && Version.TryParse(productVersion, out version);
        }

        /// <summary>
        /// Majors 11 to 14 map straight to a name; major 10 is split by minor 0 to 15, so 10.15.7
        /// uses the minor-15 entry, and other versions give null.
        /// </summary>
        private static string GetMacCodeName(Version systemVersion)
        {
            string distro;
            switch (systemVersion.Major)
            {
                case 14: distro = mkoutv.njytvz(3414); break;
                case 13: distro = mkoutv.njytvz(3439); break;
                case 12: distro = mkoutv.njytvz(3431); break;
                case 11: distro = mkoutv.njytvz(3454); break;
                case 10:
                    switch (systemVersion.Minor)
                    {
                        case 15: distro = mkoutv.njytvz(3447); break;
                        case 14: distro = mkoutv.njytvz(3342); break;
                        case 13: distro = mkoutv.njytvz(3335); break;
                        case 12: distro = mkoutv.njytvz(3356); break;
                        case 11: distro = mkoutv.njytvz(3349); break;
                        case 10: distro = mkoutv.njytvz(3363); break;
                        case 9: distro = mkoutv.njytvz(3386); break;
                        case 8: distro = mkoutv.njytvz(3376); break;
                        case 7: distro = mkoutv.njytvz(3267); break;
                        case 6: distro = mkoutv.njytvz(3270); break;
                        case 5: distro = mkoutv.njytvz(3282); break;
                        case 4: distro = mkoutv.njytvz(3306); break;
                        case 3: distro = mkoutv.njytvz(3308); break;
                        case 2: distro = mkoutv.njytvz(3300); break;
                        case 1: distro = mkoutv.njytvz(3325); break;
                        case 0: distro = mkoutv.njytvz(3312); break;
                        default: distro = null; break;
                    }
                    break;
                default:
                    distro = null;
                    break;
            }
            return distro;
        }

        /// <summary>
        /// Returns null, so a Windows distribution always gets an empty FinalString.
        /// </summary>
        private static string GetWindowsCodeName(Version systemVersion)
        {
            return null;
        }

        /// <summary>
        /// Upper-cases the first character and lower-cases the rest; an empty string comes back
        /// empty.
        /// </summary>
        private static string Capitalize(string str)
        {
            if (str.Length > 0)
            {
                return char.ToUpperInvariant(str[0]) + str.Substring(1).ToLowerInvariant();
            }
            return str.ToUpperInvariant();
        }

        /// <summary>
        /// Starts the process without the shell so that standard output can be redirected; failures
        /// to start throw to the caller.
        /// </summary>
        private static string RunCommand(string command, string args)
        {
            using (var proc = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = command,
                    Arguments = args,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                }
            })
            {
                if (proc.Start())
                {
                    // Waits at most 3000 ms, then reads whatever standard output remains and trims
                    // trailing whitespace.
                    proc.WaitForExit(3000);
                    var content = proc.StandardOutput.ReadToEnd();
                    return content.TrimEnd();
                }
                // Returned when Process.Start reports that no new process was started.
                return string.Empty;
            }
        }

        private enum EnvironmentKind
        {
            Windows,
            Linux,
            MacOS,
            Unknown
        }

        /// <summary>
        /// Checks run in a fixed order: Windows first, then the Linux file, then the macOS file.
        /// </summary>
        private static EnvironmentKind DetectEnvironment()
        {
            var variableValue = Environment.GetEnvironmentVariable(mkoutv.njytvz(3208));
            // The variable must be non-empty, contain a fixed marker and name an existing
            // directory for Windows to be chosen.
            if (!string.IsNullOrEmpty(variableValue) && variableValue.Contains(mkoutv.njytvz(3201)) && Directory.Exists(variableValue))
            {
                return EnvironmentKind.Windows;
            }

            if (File.Exists(mkoutv.njytvz(3207)))
            {
                var osInfo = File.ReadAllText(mkoutv.njytvz(3207));
                if (osInfo.StartsWith(mkoutv.njytvz(3247), StringComparison.OrdinalIgnoreCase))
                    return EnvironmentKind.Linux;

                // Once this file exists, text without the expected prefix gives Unknown and the
                // macOS check below is never reached.
                return EnvironmentKind.Unknown;
            }

            if (File.Exists(mkoutv.njytvz(3233)))
            {
                return EnvironmentKind.MacOS;
            }

            return EnvironmentKind.Unknown;
        }
    }
}
