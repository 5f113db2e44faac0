/*
 * Describes the running operating system by id, display name, version and optional codename, and
 * detects it. Detect asks DetectKind for the platform family, then runs the matching per-platform
 * detector. A detector returns null when it cannot establish a version or distribution, and an
 * unknown family also gives null. Linux details come from key lines of a fixed text file, while
 * Apple and Windows versions come from Environment.OSVersion. Codenames are looked up in fixed
 * tables keyed by major, and for one macOS major by minor, version. PlatformInfo calls the same
 * detectors in its own order and supplies the mobile checks used here.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Instances never change after construction. The constructor is internal, so outside the
    /// assembly objects come only from the detectors or PlatformInfo.GetOsInfo.
    /// </summary>
    internal class OsInfo
    {
        private readonly string name;
        private readonly string id;
        private readonly System.Version version;
        private readonly string codename;
        public string Name
        {
            get
            {
                return name;
            }
        }
        public string Id
        {
            get
            {
                return id;
            }
        }
        public System.Version Version
        {
            get
            {
                return version;
            }
        }
        public string Codename
        {
            get
            {
                return codename;
            }
        }
        internal OsInfo(string id, string name, System.Version version, string codename = null)
        {
            this.name = name;
            this.id = id;
            this.version = version;
            // A null codename is stored as empty, so Codename never returns null; name, id and
            // version are kept as given and may be null.
            this.codename = codename ?? string.Empty;
        }
        /// <summary>
        /// Returns null for OsKind.Unknown and whenever the chosen detector fails, so callers must
        /// check the result.
        /// </summary>
        public static OsInfo Detect()
        {
            OsInfo.OsKind kind = DetectKind();
            OsInfo result;
            switch (kind)
            {
            case OsInfo.OsKind.Windows:
                result = DetectWindows();
                break;
            case OsInfo.OsKind.Linux:
                result = DetectLinux();
                break;
            case OsInfo.OsKind.MacOs:
                result = DetectMacOs();
                break;
            case OsInfo.OsKind.Ios:
                result = DetectIos();
                break;
            case OsInfo.OsKind.Android:
                result = DetectAndroid();
                break;
            default:
                result = null;
                break;
            }
            return result;
        }
        /// <summary>
        /// Interleaves fixed label text with Name, Id, the formatted Version and Codename; null
        /// values concatenate as empty.
        /// </summary>
        public override string ToString()
        {
            string[] parts = new string[orrbkn.jcomog(20)];
            parts[orrbkn.jcomog(1)] = orrbkm.jcomod(47193);
            parts[orrbkn.jcomog(2)] = Name;
            parts[orrbkn.jcomog(0)] = orrbkm.jcomod(47184);
            parts[orrbkn.jcomog(3)] = Id;
            parts[orrbkn.jcomog(4)] = orrbkm.jcomod(47139);
            parts[orrbkn.jcomog(5)] = string.Format(orrbkm.jcomod(47142), Version);
            parts[orrbkn.jcomog(81)] = orrbkm.jcomod(47153);
            parts[orrbkn.jcomog(55)] = Codename;
            return string.Concat(parts);
        }
        internal static OsInfo DetectAndroid()
        {
            if (PlatformInfo.IsAndroid())
            {
                // The Android version is Environment.OSVersion.Version, and its codename is looked
                // up from the major number.
                return new OsInfo(orrbkm.jcomod(47107), orrbkm.jcomod(47131), System.Environment.OSVersion.Version, GetAndroidCodename(System.Environment.OSVersion.Version));
            }
            return null;
        }
        internal static OsInfo DetectLinux()
        {
            bool found;
            string distribution;
            System.Version version;
            // A missing file, or no usable distribution and version lines, leads to a null result.
            found = TryReadOsRelease(out distribution, out version);
            if (!found)
            {
                return null;
            }
            // The id is the lower-cased distribution name, so a name 'Debian' gives the id
            // 'debian'.
            return new OsInfo(distribution?.ToLowerInvariant(), distribution, version, GetLinuxCodename(distribution, version));
        }
        internal static OsInfo DetectMacOs()
        {
            System.Version version = GetAppleVersion();
            if (version != null)
            {
                return new OsInfo(orrbkm.jcomod(47123), orrbkm.jcomod(47127), version, GetMacOsCodename(version));
            }
            return null;
        }
        internal static OsInfo DetectIos()
        {
            System.Version version = GetAppleVersion();
            if (version != null)
            {
                // iOS gets no codename; the constructor turns the null into an empty string.
                return new OsInfo(orrbkm.jcomod(47337), orrbkm.jcomod(47341), version, null);
            }
            return null;
        }
        internal static OsInfo DetectWindows()
        {
            System.Version version = GetWindowsVersion();
            if (version == null)
            {
                return null;
            }
            // GetWindowsCodename returns null, so every Windows result carries an empty codename.
            return new OsInfo(orrbkm.jcomod(47329), orrbkm.jcomod(47333), version, GetWindowsCodename(version));
        }
        internal static System.Version GetWindowsVersion()
        {
            return System.Environment.OSVersion.Version;
        }
        /// <summary>
        /// Reads every line of a fixed file and keeps lines starting with either of two prefixes. A
        /// name line has a fixed-length prefix cut off, fixed characters trimmed from both ends and
        /// a substring removed, then is capitalised, with a fixed fallback when nothing is left. A
        /// version line is treated the same way, given a fixed default when empty, and extended by
        /// a suffix when it lacks a marker, before Version.TryParse fills version.
        /// </summary>
        internal static bool TryReadOsRelease(out string distribution, out System.Version version)
        {
            distribution = null;
            version = null;
            string path = orrbkm.jcomod(47357);
            if (!System.IO.File.Exists(path))
            {
                // Without the file, both out values stay null.
                return orrbkn.jcomog(1) != 0;
            }
            string[] lines = System.IO.File.ReadAllLines(path);
            string name, versionText;
            bool parsed = orrbkn.jcomog(1) != 0;
            // If several lines pass this filter, later ones overwrite the distribution and version
            // taken from earlier ones.
            foreach (string line in System.Linq.Enumerable.Where<string>(lines, entry => entry.StartsWith(orrbkm.jcomod(46447), (System.StringComparison)orrbkn.jcomog(5)) || entry.StartsWith(orrbkm.jcomod(46435), (System.StringComparison)orrbkn.jcomog(5))))
            {
                if (line.StartsWith(orrbkm.jcomod(47309), (System.StringComparison)orrbkn.jcomog(5)))
                {
                    string value = line.Substring(orrbkn.jcomog(3));
                    char[] quotes = new char[orrbkn.jcomog(0)];
                    quotes[orrbkn.jcomog(1)] = (char)orrbkn.jcomog(87);
                    quotes[orrbkn.jcomog(2)] = (char)orrbkn.jcomog(124);
                    name = Capitalize(value.Trim(quotes).Replace(orrbkm.jcomod(47297), string.Empty));
                    bool isEmpty;
                    if (name == null || name == "")
                    {
                        isEmpty = orrbkn.jcomog(2) != 0;
                    }
                    else
                    {
                        isEmpty = orrbkn.jcomog(1) != 0;
                    }
                    distribution = isEmpty ? orrbkm.jcomod(47303) : name;
                }
                if (line.StartsWith(orrbkm.jcomod(47327), (System.StringComparison)orrbkn.jcomog(5)))
                {
                    string value = line.Substring(orrbkn.jcomog(34));
                    char[] quotes = new char[orrbkn.jcomog(0)];
                    quotes[orrbkn.jcomog(1)] = (char)orrbkn.jcomog(87);
                    quotes[orrbkn.jcomog(2)] = (char)orrbkn.jcomog(124);
                    versionText = value.Trim(quotes).Replace(orrbkm.jcomod(47297), string.Empty);
                    versionText = versionText == "" ? orrbkm.jcomod(47275) : versionText;
                    // Version.TryParse needs at least major and minor parts, so a lone '22' fails.
                    // The fixed suffix is appended only when the text lacks the marker string.
                    if (versionText.IndexOf(orrbkm.jcomod(47279), (System.StringComparison)orrbkn.jcomog(5)) < orrbkn.jcomog(1))
                    {
                        versionText += orrbkm.jcomod(47277);
                    }
                    // A failed parse leaves version null and the parsed flag false.
                    parsed = System.Version.TryParse(versionText, out version);
                }
            }
            return (distribution == null ? 1 : 0) == orrbkn.jcomog(1) & parsed;
        }
        /// <summary>
        /// Subtracts a fixed base from the major version and maps offsets 0 to 10 onto eleven
        /// names. Any other major, or a null version, gives null.
        /// </summary>
        private static string GetAndroidCodename(System.Version version)
        {
            if (version == null)
            {
                return null;
            }
            string codename;
            int major = version.Major;
            switch (major - orrbkn.jcomog(5))
            {
            case 0:
                codename = orrbkm.jcomod(47451);
                break;
            case 1:
                codename = orrbkm.jcomod(47557);
                break;
            case 2:
                codename = orrbkm.jcomod(47569);
                break;
            case 3:
                codename = orrbkm.jcomod(47528);
                break;
            case 4:
                codename = orrbkm.jcomod(47662);
                break;
            case 5:
                codename = orrbkm.jcomod(47679);
                break;
            case 6:
                codename = orrbkm.jcomod(47622);
                break;
            case 7:
                codename = orrbkm.jcomod(47841);
                break;
            case 8:
                codename = orrbkm.jcomod(47761);
                break;
            case 9:
                codename = orrbkm.jcomod(47982);
                break;
            case 10:
                codename = orrbkm.jcomod(47999);
                break;
            default:
                codename = null;
                break;
            }
            return codename;
        }
        /// <summary>
        /// Knows codenames for two distributions, each keyed by the major version minus that
        /// distribution's own fixed base. The second table has no entries at offsets 1 and 3; those
        /// offsets, any other unlisted major and any other distribution all yield null, as does a
        /// null argument.
        /// </summary>
        private static string GetLinuxCodename(string distribution, System.Version version)
        {
            if (distribution == null || version == null)
            {
                return null;
            }
            string codename;
            // Lower-casing first makes the comparison ignore the capitalisation that Capitalize
            // applied to the name.
            string lowered = distribution.ToLowerInvariant();
            if (lowered == orrbkm.jcomod(47949))
            {
                int major = version.Major;
                switch (major - orrbkn.jcomog(20))
                {
                case 5:
                    codename = orrbkm.jcomod(47967);
                    break;
                case 4:
                    codename = orrbkm.jcomod(47958);
                    break;
                case 3:
                    codename = orrbkm.jcomod(47919);
                    break;
                case 2:
                    codename = orrbkm.jcomod(47908);
                    break;
                case 1:
                    codename = orrbkm.jcomod(47935);
                    break;
                case 0:
                    codename = orrbkm.jcomod(47927);
                    break;
                default:
                    codename = null;
                    break;
                }
            }
            else if (lowered == orrbkm.jcomod(47940))
            {
                int major = version.Major;
                switch (major - orrbkn.jcomog(21))
                {
                case 0:
                    codename = orrbkm.jcomod(47886);
                    break;
                case 2:
                    codename = orrbkm.jcomod(47873);
                    break;
                case 4:
                    codename = orrbkm.jcomod(47896);
                    break;
                case 5:
                    codename = orrbkm.jcomod(47890);
                    break;
                case 6:
                    codename = orrbkm.jcomod(48106);
                    break;
                case 7:
                    codename = orrbkm.jcomod(48108);
                    break;
                default:
                    codename = null;
                    break;
                }
            }
            else
            {
                codename = null;
            }
            return codename;
        }
        internal static System.Version GetAppleVersion()
        {
            return System.Environment.OSVersion.Version;
        }
        /// <summary>
        /// Majors one to four above a fixed base map straight to names. At exactly the base, minors
        /// 0 to 15 choose the name instead, and any other major, or a minor above 15, gives null.
        /// Unlike the Android and Linux lookups, version is not null-checked here; DetectMacOs
        /// calls it only with a non-null version.
        /// </summary>
        private static string GetMacOsCodename(System.Version version)
        {
            string codename;
            int major = version.Major;
            switch (major - orrbkn.jcomog(80))
            {
            case 4:
                codename = orrbkm.jcomod(48103);
                break;
            case 3:
                codename = orrbkm.jcomod(48126);
                break;
            case 2:
                codename = orrbkm.jcomod(48118);
                break;
            case 1:
                codename = orrbkm.jcomod(48079);
                break;
            case 0:
                string minorCodename;
                switch (version.Minor)
                {
                case 15:
                    minorCodename = orrbkm.jcomod(48070);
                    break;
                case 14:
                    minorCodename = orrbkm.jcomod(48095);
                    break;
                case 13:
                    minorCodename = orrbkm.jcomod(48086);
                    break;
                case 12:
                    minorCodename = orrbkm.jcomod(48045);
                    break;
                case 11:
                    minorCodename = orrbkm.jcomod(48036);
                    break;
                case 10:
                    minorCodename = orrbkm.jcomod(48050);
                    break;
                case 9:
                    minorCodename = orrbkm.jcomod(48011);
                    break;
                case 8:
                    minorCodename = orrbkm.jcomod(48001);
                    break;
                case 7:
                    minorCodename = orrbkm.jcomod(48018);
                    break;
                case 6:
                    minorCodename = orrbkm.jcomod(48023);
                    break;
                case 5:
                    minorCodename = orrbkm.jcomod(46179);
                    break;
                case 4:
                    minorCodename = orrbkm.jcomod(46203);
                    break;
                case 3:
                    minorCodename = orrbkm.jcomod(46205);
                    break;
                case 2:
                    minorCodename = orrbkm.jcomod(46197);
                    break;
                case 1:
                    minorCodename = orrbkm.jcomod(46156);
                    break;
                case 0:
                    minorCodename = orrbkm.jcomod(46145);
                    break;
                default:
                    minorCodename = null;
                    break;
                }
                codename = minorCodename;
                break;
            default:
                codename = null;
                break;
            }
            return codename;
        }
        private static string GetWindowsCodename(System.Version version)
        {
            return null;
        }
        /// <summary>
        /// Texts longer than the threshold get the character at the threshold index upper-cased and
        /// the rest from the next index lower-cased; shorter texts are upper-cased entirely. A null
        /// text would throw, but the caller passes the result of Replace, which is never null.
        /// </summary>
        private static string Capitalize(string text)
        {
            if (text.Length > orrbkn.jcomog(1))
            {
                return string.Concat(char.ToUpperInvariant(text[orrbkn.jcomog(1)]).ToString(), text.Substring(orrbkn.jcomog(2)).ToLowerInvariant());
            }
            return text.ToUpperInvariant();
        }
        /// <summary>
        /// Tests in a fixed order: iOS or Mac Catalyst, then Android, then an environment variable,
        /// then the contents of one fixed file, then a second file's existence. A later test runs
        /// only if every earlier one gave no answer. Each result is a numeric cast, so its meaning
        /// follows the OsKind values below.
        /// </summary>
        public static OsInfo.OsKind DetectKind()
        {
            if (PlatformInfo.IsIos() || PlatformInfo.IsMacCatalyst())
            {
                return (OsInfo.OsKind)orrbkn.jcomog(4);
            }
            if (PlatformInfo.IsAndroid())
            {
                return (OsInfo.OsKind)orrbkn.jcomog(0);
            }
            string variable = System.Environment.GetEnvironmentVariable(orrbkm.jcomod(46169));
            // All three conditions must hold: the variable is set, contains a fixed substring, and
            // names an existing directory.
            if (!string.IsNullOrEmpty(variable) && variable.Contains(orrbkm.jcomod(46160)) && System.IO.Directory.Exists(variable))
            {
                return (OsInfo.OsKind)orrbkn.jcomog(1);
            }
            if (System.IO.File.Exists(orrbkm.jcomod(46166)))
            {
                // The whole file is read and its leading text picks between two kinds. An existing
                // file that fails the prefix test ends detection here, and the second file check
                // is never reached.
                string content = System.IO.File.ReadAllText(orrbkm.jcomod(46166));
                if (content.StartsWith(orrbkm.jcomod(46142), (System.StringComparison)orrbkn.jcomog(5)))
                {
                    return (OsInfo.OsKind)orrbkn.jcomog(2);
                }
                return (OsInfo.OsKind)orrbkn.jcomog(5);
            }
            if (System.IO.File.Exists(orrbkm.jcomod(46128)))
            {
                // The second file's existence is not enough on its own; DetectMacOs must also
                // produce a version.
                if (DetectMacOs() != null)
                {
                    return (OsInfo.OsKind)orrbkn.jcomog(3);
                }
                return (OsInfo.OsKind)orrbkn.jcomog(5);
            }
            return (OsInfo.OsKind)orrbkn.jcomog(5);
        }
        /// <summary>
        /// Values are explicit because the switch in Detect and the numeric casts in DetectKind
        /// depend on these numbers.
        /// </summary>
        public enum OsKind : int
        {
            Windows = 0,
            Linux = 1,
            Android = 2,
            MacOs = 3,
            Ios = 4,
            Unknown = 5,
        }
    }
}
