/*
 * Answers platform questions from the app base directory read through AppContext, the process
 * command line and RuntimeInformation. Each method tests the Android checks first, so they win
 * over the generic OS checks. GetLinuxOsNameFromEnvironment falls through the OsInfo factories and
 * returns an 'unknown' placeholder record when none succeeds. The Generate methods follow the same
 * order to fixed strings and throw when no platform matches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Iron.BarCode.Extensions
{
    internal abstract class RidHelper
    {
        /// <summary>
        /// Read again on each access; missing or non-string data gives the empty string, so the
        /// StartsWith checks return false instead of throwing.
        /// </summary>
        private static string _baseDirectory => AppContext.GetData("APP_CONTEXT_BASE_DIRECTORY") as string ?? string.Empty;

        /// <summary>
        /// Arm64 returns 'arm64' whatever the OS; any other architecture is decided by process
        /// bitness alone.
        /// </summary>
        public static string GetArchitectureRid()
        {
            if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
                return "arm64";

            return Environment.Is64BitProcess ? "win-x64" : "win-x86";
        }

        internal static bool IsAndroid()
        {
            if (_baseDirectory.StartsWith("/data/app/"))
                return true;

            return false;
        }

        internal static bool IsLinuxAndroid()
        {
            if (IsAndroidRuntime())
                return true;

            // Matches anywhere in the command line, e.g. 'app_process /system/bin --application
            // --nice-name=X Y'.
            return Regex.Match(Environment.CommandLine,
                @"app_process \/system\/bin \-\-application \-\-nice\-name=(.*) (.*)").Success;
        }

        internal static bool IsAndroidRuntime()
        {
            if (_baseDirectory.StartsWith("/data/app/"))
                return true;

            return false;
        }

        /// <summary>
        /// Each branch falls through to the next check when its factory returns null, so this
        /// method never returns null.
        /// </summary>
        public static OsInfo GetLinuxOsNameFromEnvironment()
        {
            if (IsLinuxAndroid() || IsAndroidRuntime())
            {
                var osInfo = OsInfo.GetLinuxAndroidOsInfo();
                if (osInfo != null)
                    return osInfo;
            }

            if (IsAndroid())
            {
                var osInfo = OsInfo.GetAndroidOsInfo();
                if (osInfo != null)
                    return osInfo;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                var osInfo = OsInfo.GetAppleOsInfo();
                if (osInfo != null)
                    return osInfo;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                var osInfo = OsInfo.GetLinuxDerivedOsNameFromEnvironment();
                if (osInfo != null)
                    return osInfo;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var osInfo = OsInfo.GetWindowsOsInfo();
                if (osInfo != null)
                    return osInfo;
            }

            // Placeholder record with version 1.0.0 and an empty Id2.
            return new OsInfo("unknown", "unknown", new Version(1, 0, 0), null);
        }

        public static IEnumerable<string> GetCurrentRidVersions(OsInfo platformInfo)
        {
            if (platformInfo.Version == null)
                yield break;

            if (platformInfo.Version.Revision > 0)
                yield return platformInfo.Version.ToString(4);
            if (platformInfo.Version.Minor > 0)
                yield return platformInfo.Version.ToString(2);
            yield return platformInfo.Version.ToString(0);
        }

        /// <summary>
        /// The first matching check wins, and the strings are fixed without consulting the process
        /// architecture.
        /// </summary>
        public static string GenerateCurrentOsRid()
        {
            if (IsLinuxAndroid())
                return "linux-bionic-arm64";
            if (IsAndroidRuntime())
                return "linux-bionic-x64";
            if (IsAndroid())
                return "android-arm64";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                return "osx-arm64";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return !IsAndroid()
                    ? "linux-x64"
                    : "android-arm64";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return "win-x64";

            throw new NotSupportedException("Current operating system is not supported");
        }

        /// <summary>
        /// Uses the same check order as GenerateCurrentOsRid, but the names differ, e.g.
        /// 'android-runtime' for the Android runtime case.
        /// </summary>
        public static string GenerateCurrentOsName()
        {
            if (IsLinuxAndroid())
                return "linux-bionic";
            if (IsAndroidRuntime())
                return "android-runtime";
            if (IsAndroid())
                return "android";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                return !IsLinuxAndroid()
                    ? "osx"
                    : "linux-bionic";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return !IsAndroid()
                    ? "linux"
                    : "android";
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return "win";

            throw new NotSupportedException("Current platform is not supported");
        }
    }
}
