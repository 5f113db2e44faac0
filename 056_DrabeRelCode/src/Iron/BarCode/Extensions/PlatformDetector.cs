/*
 * Answers platform questions from the runtime: the process architecture, whether the app runs on
 * Android, iOS or Mac Catalyst (by runtime identifier prefix or a pattern in the command line),
 * and platform id and directory strings chosen by the same precedence. GetOsInfo tries the OsInfo
 * factories in that precedence and falls back to a placeholder OsInfo, so it never returns null.
 * GetVersionCandidates turns an OsInfo version into strings ordered from most to least detailed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
namespace Iron.BarCode.Extensions;
abstract class PlatformDetector
{
    static string RuntimeIdentifier
    {
        // Reads the runtime identifier from AppContext data; a missing or non-string value becomes
        // empty, so the StartsWith checks below never see null.
        get { return AppContext.GetData(dobulm.cqlxam(42698)) as string ?? string.Empty; }
    }
    public static string GetArchitecture()
    {
        // Arm64 is tested before the 64-bit flag because an Arm64 process is also 64-bit and would
        // otherwise get the generic 64-bit answer.
        if (RuntimeInformation.ProcessArchitecture is Architecture.Arm64)
            return dobulm.cqlxam(42719);
        if (Environment.Is64BitProcess is not false)
            return dobulm.cqlxam(41253);
        return dobulm.cqlxam(41257);
    }
    internal static bool IsAndroid()
    {
        // A runtime identifier prefix decides directly; otherwise the process command line is
        // matched against a looked-up regular expression, as in the two checks below.
        if (RuntimeIdentifier.StartsWith(dobulm.cqlxam(41261)))
            return true;
        return Regex.Match(Environment.CommandLine, dobulm.cqlxam(41268)).Success;
    }
    internal static bool IsIos()
    {
        if (RuntimeIdentifier.StartsWith(dobulm.cqlxam(41225)))
            return true;
        return Regex.Match(Environment.CommandLine, dobulm.cqlxam(41228), RegexOptions.None).Success;
    }
    internal static bool IsMacCatalyst()
    {
        if (RuntimeIdentifier.StartsWith(dobulm.cqlxam(41337)))
            return true;
        return Regex.Match(Environment.CommandLine, dobulm.cqlxam(41287), RegexOptions.None).Success;
    }
    public static OsInfo GetOsInfo()
    {
        // Mobile runtimes are tried before the OSPlatform checks, and each branch falls through to
        // the next when its factory returns null.
        if (IsIos() || IsMacCatalyst())
        {
            OsInfo iosInfo = OsInfo.FromIos();
            if (iosInfo is not null)
                return iosInfo;
        }
        if (IsAndroid())
        {
            OsInfo androidInfo = OsInfo.FromAndroid();
            if (androidInfo is not null)
                return androidInfo;
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            OsInfo macInfo = OsInfo.FromMacOS();
            if (macInfo is not null)
                return macInfo;
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            OsInfo linuxInfo = OsInfo.FromLinux();
            if (linuxInfo is not null)
                return linuxInfo;
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            OsInfo windowsInfo = OsInfo.FromWindows();
            if (windowsInfo is not null)
                return windowsInfo;
        }
        // Fallback when no factory succeeds: id and name share one looked-up string, and the
        // version is built from looked-up components.
        return new OsInfo(dobulm.cqlxam(41363), dobulm.cqlxam(41363), new Version(dobuln.cqlxap(0), dobuln.cqlxap(1), dobuln.cqlxap(1)));
    }
    public static IEnumerable<string> GetVersionCandidates(OsInfo osInfo)
    {
        // Runs lazily as an iterator, so nothing is checked until enumeration; a null info or null
        // version yields an empty sequence.
        if (osInfo is null || osInfo.OsVersion is null)
            yield break;
        // The longest form is yielded first, and only when Revision passes the threshold. The
        // Minor-gated form follows, and the shortest form is yielded unconditionally.
        if (osInfo.OsVersion.Revision > dobuln.cqlxap(1))
            yield return osInfo.OsVersion.ToString(dobuln.cqlxap(4));
        if (osInfo.OsVersion.Minor > dobuln.cqlxap(1))
            yield return osInfo.OsVersion.ToString(dobuln.cqlxap(2));
        yield return osInfo.OsVersion.ToString(dobuln.cqlxap(0));
    }
    public static string GetPlatformId()
    {
        // Precedence matches GetOsInfo: iOS, Mac Catalyst, Android, then the OSPlatform checks. An
        // unrecognised platform throws NotSupportedException instead of returning a default.
        if (IsIos())
            return dobulm.cqlxam(41371);
        if (IsMacCatalyst())
            return dobulm.cqlxam(41375);
        if (IsAndroid())
            return dobulm.cqlxam(41450);
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            return dobulm.cqlxam(41458);
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            if (IsAndroid())
                return dobulm.cqlxam(41450);
            return dobulm.cqlxam(41462);
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            return dobulm.cqlxam(41468);
        throw new NotSupportedException(dobulm.cqlxam(41408));
    }
    public static string GetPlatformDirectory()
    {
        // Uses the same precedence as GetPlatformId but returns directory names instead of ids,
        // and likewise throws NotSupportedException when nothing matches.
        if (IsIos())
            return dobulm.cqlxam(41015);
        if (IsMacCatalyst())
            return dobulm.cqlxam(41019);
        if (IsAndroid())
            return dobulm.cqlxam(40969);
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            if (IsIos())
                return dobulm.cqlxam(41015);
            return dobulm.cqlxam(40977);
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            if (IsAndroid())
                return dobulm.cqlxam(40969);
            return dobulm.cqlxam(40983);
        }
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            return dobulm.cqlxam(40989);
        throw new NotSupportedException(dobulm.cqlxam(41061));
    }
}
