/*
 * Builds an immutable description of the running operating system from an id, a display name, a
 * Version and a codename. Detect first classifies the platform with DetectPlatform, which checks
 * runtime identifiers, an environment variable and marker files in a fixed order, and then calls
 * the matching From factory. The factories read a version from Environment.OSVersion, or on Linux
 * from a release file parsed by TryReadOsRelease, and map it to a codename through a per-platform
 * major/minor lookup. Factories return null when their check or data source fails, and Detect
 * returns null for an unrecognised platform.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions;
class OsInfo
{
    readonly string name;
    readonly string id;
    readonly Version version;
    readonly string codename;
    /// <summary>
    /// The id, name and version are stored as given, without checks; a null codename becomes the
    /// empty string, so Codename never returns null.
    /// </summary>
    internal OsInfo(string id, string name, Version version, string codename = null)
    {
        this.name      = name;
        this.id        = id;
        this.version   = version;
        this.codename  = codename ?? string.Empty;
    }
    public string Name
    {
        get { return name; }
    }
    public string Id
    {
        get { return id; }
    }
    public Version OsVersion
    {
        get { return version; }
    }
    public string Codename
    {
        get { return codename; }
    }
    /// <summary>
    /// Dispatches on DetectPlatform. For MacOS this means FromMacOS runs twice, once inside
    /// DetectPlatform as a probe and once here. Unknown falls to default and yields null, as does
    /// any factory that cannot read its data.
    /// </summary>
    public static OsInfo Detect()
    {
        switch (DetectPlatform())
        {
            case OsInfo.PlatformKind.Windows:
                return FromWindows();
            case OsInfo.PlatformKind.Linux:
                return FromLinux();
            case OsInfo.PlatformKind.MacOS:
                return FromMacOS();
            case OsInfo.PlatformKind.Ios:
                return FromIos();
            case OsInfo.PlatformKind.Android:
                return FromAndroid();
            default:
                return null;
        }
    }
    /// <summary>
    /// Concatenates labelled fields. Codename is never null here, but Name and Id print whatever
    /// the factory stored. OsVersion goes through string.Format, so a null version renders as empty
    /// text instead of throwing.
    /// </summary>
    public override string ToString()
    {
        return dobulm.cqlxam(42056) + Name + dobulm.cqlxam(42065) + Id + dobulm.cqlxam(42078) + string.Format(dobulm.cqlxam(42147), OsVersion) + dobulm.cqlxam(42160) + Codename;
    }
    /// <summary>
    /// Re-checks IsAndroid even when called from Detect, so a direct call on another platform
    /// returns null instead of mislabelled data; the codename comes from the runtime's reported
    /// major version.
    /// </summary>
    internal static OsInfo FromAndroid()
    {
        if (PlatformDetector.IsAndroid())
            return new OsInfo(dobulm.cqlxam(42174), dobulm.cqlxam(42118), Environment.OSVersion.Version, GetAndroidCodename(Environment.OSVersion.Version));
        return null;
    }
    /// <summary>
    /// Succeeds only when TryReadOsRelease finds both a name and a parseable version. The id is the
    /// lower-cased name, and the codename lookup lower-cases the name again before comparing.
    /// </summary>
    internal static OsInfo FromLinux()
    {
        string osName;
        Version osVersion;
        if (!TryReadOsRelease(out osName, out osVersion))
            return null;
        return new OsInfo(osName?.ToLowerInvariant(), osName, osVersion, GetLinuxCodename(osName, osVersion));
    }
    /// <summary>
    /// Uses the version reported by the runtime and resolves a codename from it; the null check
    /// guards GetMacCodename, which dereferences the version without checking.
    /// </summary>
    internal static OsInfo FromMacOS()
    {
        Version macVersion = GetAppleVersion();
        if (macVersion is not null)
            return new OsInfo(dobulm.cqlxam(42126), dobulm.cqlxam(42130), macVersion, GetMacCodename(macVersion));
        return null;
    }
    /// <summary>
    /// Shares GetAppleVersion with FromMacOS but passes no codename, so Codename ends up empty.
    /// </summary>
    internal static OsInfo FromIos()
    {
        Version iosVersion = GetAppleVersion();
        if (iosVersion is not null)
            return new OsInfo(dobulm.cqlxam(42136), dobulm.cqlxam(42140), iosVersion, null);
        return null;
    }
    internal static OsInfo FromWindows()
    {
        Version windowsVersion = GetWindowsVersion();
        if (windowsVersion is null)
            return null;
        return new OsInfo(dobulm.cqlxam(42208), dobulm.cqlxam(42212), windowsVersion, GetWindowsCodename(windowsVersion));
    }
    internal static Version GetWindowsVersion()
    {
        return Environment.OSVersion.Version;
    }
    /// <summary>
    /// Reads a key/value release file line by line and reports success only if a name was set and
    /// the last matching version line parsed. Both outputs are cleared first, so a missing file
    /// returns early with both still null.
    /// </summary>
    internal static bool TryReadOsRelease(out string name, out Version version)
    {
        name = null;
        version = null;
        string path = dobulm.cqlxam(42220);
        if (!System.IO.File.Exists(path))
            return dobuln.cqlxap(1) is not 0;
        string[] lines = System.IO.File.ReadAllLines(path);
        string id;
        string versionText;
        var parsed     = dobuln.cqlxap(1) is not 0;
        // Only lines starting with one of two looked-up prefixes are examined; every other line in
        // the file is ignored.
        foreach (var line in lines.Where(static entry => entry.StartsWith(dobulm.cqlxam(42746), StringComparison.Ordinal) || entry.StartsWith(dobulm.cqlxam(42750), StringComparison.Ordinal)))
        {
            // For the name line, a fixed-length prefix is cut off, two looked-up characters are
            // trimmed from both ends, a looked-up substring is removed and the result is
            // capitalised. An empty result falls back to a default name, so name becomes non-null
            // once this line is seen.
            if (line.StartsWith(dobulm.cqlxam(42236), StringComparison.Ordinal))
            {
                id = Capitalize(line.Substring(dobuln.cqlxap(4)).Trim([(char)dobuln.cqlxap(103), (char)dobuln.cqlxap(104)]).Replace(dobulm.cqlxam(42176), string.Empty));
                name = string.IsNullOrEmpty(id) ? dobulm.cqlxam(42178) : id;
            }
            // The version line is cleaned the same way. An empty value is replaced by default
            // version text, and text lacking a looked-up marker gets a suffix appended before
            // Version.TryParse. A later matching line overwrites both version and the parsed flag.
            if (line.StartsWith(dobulm.cqlxam(42186), StringComparison.Ordinal))
            {
                string value = line.Substring(dobuln.cqlxap(33)).Trim([(char)dobuln.cqlxap(103), (char)dobuln.cqlxap(104)]).Replace(dobulm.cqlxam(42176), string.Empty);
                versionText = value == string.Empty ? dobulm.cqlxam(42198) : value;
                if (versionText.IndexOf(dobulm.cqlxam(42202), StringComparison.Ordinal) < dobuln.cqlxap(1))
                    versionText += dobulm.cqlxam(42204);
                parsed         = Version.TryParse(versionText, out version);
            }
        }
        // Uses the non-short-circuit &, but both operands are plain values, so the result is true
        // exactly when a name was found and the version parsed.
        return (name is not null) & parsed;
    }
    /// <summary>
    /// Maps Android major versions 5 through 15 to looked-up names; any other major, or a null
    /// version, yields null.
    /// </summary>
    static string GetAndroidCodename(Version version)
    {
        if (version is null)
            return null;
        switch (version.Major)
        {
            case 5:
                return dobulm.cqlxam(42785);
            case 6:
                return dobulm.cqlxam(42792);
            case 7:
                return dobulm.cqlxam(42804);
            case 8:
                return dobulm.cqlxam(42813);
            case 9:
                return dobulm.cqlxam(42752);
            case 10:
                return dobulm.cqlxam(42756);
            case 11:
                return dobulm.cqlxam(42768);
            case 12:
                return dobulm.cqlxam(42848);
            case 13:
                return dobulm.cqlxam(42858);
            case 14:
                return dobulm.cqlxam(42869);
            case 15:
                return dobulm.cqlxam(42820);
            default:
                return null;
        }
    }
    /// <summary>
    /// Lower-cases the name and compares it with two looked-up distribution names; an unmatched
    /// name, or a null name or version, yields null.
    /// </summary>
    static string GetLinuxCodename(string name, Version version)
    {
        if (name is null || version is null)
            return null;
        string distribution = name.ToLowerInvariant();
        if (distribution == dobulm.cqlxam(42838))
        {
            // The first distribution is keyed directly on major versions 8 through 13.
            switch (version.Major)
            {
                case 13:
                    return dobulm.cqlxam(42916);
                case 12:
                    return dobulm.cqlxam(42925);
                case 11:
                    return dobulm.cqlxam(42932);
                case 10:
                    return dobulm.cqlxam(42943);
                case 9:
                    return dobulm.cqlxam(42884);
                case 8:
                    return dobulm.cqlxam(42892);
                default:
                    return null;
            }
        }
        if (distribution == dobulm.cqlxam(42847))
        {
            // The second distribution is keyed on the major version minus a looked-up offset, so
            // only differences of 0, 2, 4, 5, 6 and 7 from that base produce a name.
            switch (version.Major - dobuln.cqlxap(20))
            {
                case 0:
                    return dobulm.cqlxam(42901);
                case 2:
                    return dobulm.cqlxam(42906);
                case 4:
                    return dobulm.cqlxam(42979);
                case 5:
                    return dobulm.cqlxam(42985);
                case 6:
                    return dobulm.cqlxam(42993);
                case 7:
                    return dobulm.cqlxam(42999);
                default:
                    return null;
            }
        }
        return null;
    }
    internal static Version GetAppleVersion()
    {
        return Environment.OSVersion.Version;
    }
    /// <summary>
    /// Subtracts a looked-up base from the major version. Differences 1 to 4 map straight to names,
    /// difference 0 is split further by minor version 0 through 15, and any other value returns
    /// null. A null version throws here, which FromMacOS avoids by checking first.
    /// </summary>
    static string GetMacCodename(Version version)
    {
        switch (version.Major - dobuln.cqlxap(69))
        {
            case 4:
                return dobulm.cqlxam(43004);
            case 3:
                return dobulm.cqlxam(42949);
            case 2:
                return dobulm.cqlxam(42957);
            case 1:
                return dobulm.cqlxam(42964);
            case 0:
                switch (version.Minor)
                {
                    case 15:
                        return dobulm.cqlxam(42973);
                    case 14:
                        return dobulm.cqlxam(42532);
                    case 13:
                        return dobulm.cqlxam(42541);
                    case 12:
                        return dobulm.cqlxam(42550);
                    case 11:
                        return dobulm.cqlxam(42559);
                    case 10:
                        return dobulm.cqlxam(42505);
                    case 9:
                        return dobulm.cqlxam(42512);
                    case 8:
                        return dobulm.cqlxam(42522);
                    case 7:
                        return dobulm.cqlxam(42601);
                    case 6:
                        return dobulm.cqlxam(42604);
                    case 5:
                        return dobulm.cqlxam(42616);
                    case 4:
                        return dobulm.cqlxam(42560);
                    case 3:
                        return dobulm.cqlxam(42566);
                    case 2:
                        return dobulm.cqlxam(42574);
                    case 1:
                        return dobulm.cqlxam(42583);
                    case 0:
                        return dobulm.cqlxam(42586);
                    default:
                        return null;
                }
            default:
                return null;
        }
    }
    static string GetWindowsCodename(Version version)
    {
        return null;
    }
    /// <summary>
    /// Upper-cases the character at a looked-up index and lower-cases the remainder from another
    /// looked-up index; strings not longer than the length threshold are upper-cased whole. A null
    /// text would throw, but TryReadOsRelease passes only the result of Replace, which is never
    /// null.
    /// </summary>
    static string Capitalize(string text)
    {
        if (text.Length > dobuln.cqlxap(1))
            return char.ToUpperInvariant(text[dobuln.cqlxap(1)]).ToString() + text.Substring(dobuln.cqlxap(0)).ToLowerInvariant();
        return text.ToUpperInvariant();
    }
    /// <summary>
    /// Checks in a fixed order: iOS or Mac Catalyst runtimes, both reported as Ios, then Android,
    /// then an environment-variable test, then two marker files. The runtime checks come first, so
    /// those platforms are classified before any file or variable probing.
    /// </summary>
    public static OsInfo.PlatformKind DetectPlatform()
    {
        if (PlatformDetector.IsIos() || PlatformDetector.IsMacCatalyst())
            return OsInfo.PlatformKind.Ios;
        if (PlatformDetector.IsAndroid())
            return OsInfo.PlatformKind.Android;
        // Windows requires the variable to be set, to contain a looked-up substring and to name an
        // existing directory; all three must hold.
        string windowsDirectory = Environment.GetEnvironmentVariable(dobulm.cqlxam(42658));
        if (!string.IsNullOrEmpty(windowsDirectory) && windowsDirectory.Contains(dobulm.cqlxam(42667)) && System.IO.Directory.Exists(windowsDirectory))
            return OsInfo.PlatformKind.Windows;
        // Once the first marker file exists, the answer is Linux or Unknown depending on its
        // content prefix, and the second marker is never consulted.
        if (System.IO.File.Exists(dobulm.cqlxam(42669)))
        {
            string content = System.IO.File.ReadAllText(dobulm.cqlxam(42669));
            if (content.StartsWith(dobulm.cqlxam(42629), StringComparison.Ordinal))
                return OsInfo.PlatformKind.Linux;
            return OsInfo.PlatformKind.Unknown;
        }
        // The second marker leads to MacOS only if FromMacOS also produces a result.
        if (System.IO.File.Exists(dobulm.cqlxam(42635)))
        {
            if (FromMacOS() is not null)
                return OsInfo.PlatformKind.MacOS;
            return OsInfo.PlatformKind.Unknown;
        }
        return OsInfo.PlatformKind.Unknown;
    }
    public enum PlatformKind
    {
        Windows,
        Linux,
        Android,
        MacOS,
        Ios,
        Unknown,
    }
}
