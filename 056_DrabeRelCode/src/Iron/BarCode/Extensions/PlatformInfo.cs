/*
 * Answers platform questions for native setup: CPU architecture, whether the process is Android,
 * iOS, Mac Catalyst or a Mac runtime, the OS description, and names for platform and native
 * runtime selection. The mobile checks look first at a runtime identifier stored in AppContext
 * data, then fall back to a regular expression over the process command line. GetOsInfo,
 * GetPlatformName and GetNativeRuntimeName test mobile platforms before desktop ones, in the same
 * order. A process matching an earlier test therefore never reaches a later one.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Declared abstract with a protected constructor and only static members, so it is used
    /// directly through the type.
    /// </summary>
    internal abstract class PlatformInfo
    {
        private static string RuntimeIdentifier
        {
            get
            {
                // Empty when AppContext has no such entry or the value is not a string, so the
                // StartsWith checks below never see null.
                return System.AppContext.GetData(orrbkm.jcomod(46463)) as string ?? string.Empty;
            }
        }
        public static string GetArchitecture()
        {
            // One specific ProcessArchitecture value is tested first; other 64-bit processes share
            // one name, and all remaining processes share another.
            if ((int)System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture == orrbkn.jcomog(3))
            {
                return orrbkm.jcomod(46367);
            }
            if (System.Environment.Is64BitProcess)
            {
                return orrbkm.jcomod(46832);
            }
            return orrbkm.jcomod(46936);
        }
        internal static bool IsAndroid()
        {
            if (RuntimeIdentifier.StartsWith(orrbkm.jcomod(46940)))
            {
                return orrbkn.jcomog(2) != 0;
            }
            // Used when the runtime identifier lacks the prefix. This pattern is matched without
            // the RegexOptions value that the iOS and Mac Catalyst checks pass.
            return System.Text.RegularExpressions.Regex.Match(System.Environment.CommandLine, orrbkm.jcomod(46933)).Success;
        }
        internal static bool IsIos()
        {
            if (RuntimeIdentifier.StartsWith(orrbkm.jcomod(46904)))
            {
                return orrbkn.jcomog(2) != 0;
            }
            return System.Text.RegularExpressions.Regex.Match(System.Environment.CommandLine, orrbkm.jcomod(46909), (System.Text.RegularExpressions.RegexOptions)orrbkn.jcomog(2)).Success;
        }
        internal static bool IsMacCatalyst()
        {
            if (RuntimeIdentifier.StartsWith(orrbkm.jcomod(47080)))
            {
                return orrbkn.jcomog(2) != 0;
            }
            return System.Text.RegularExpressions.Regex.Match(System.Environment.CommandLine, orrbkm.jcomod(47098), (System.Text.RegularExpressions.RegexOptions)orrbkn.jcomog(2)).Success;
        }
        internal static bool IsMacRuntime()
        {
            // Consults only the runtime identifier, with no command-line fallback.
            return RuntimeIdentifier.StartsWith(orrbkm.jcomod(47030));
        }
        /// <summary>
        /// A detector's result is used only if non-null; a failed detector lets the next platform
        /// test run. When nothing matches, a fixed id and name with a three-part version are
        /// returned, so the result is never null.
        /// </summary>
        public static OsInfo GetOsInfo()
        {
            if (IsIos() || IsMacCatalyst())
            {
                OsInfo ios = OsInfo.DetectIos();
                if (ios != null)
                {
                    return ios;
                }
            }
            if (IsAndroid())
            {
                OsInfo android = OsInfo.DetectAndroid();
                if (android != null)
                {
                    return android;
                }
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX) || IsMacRuntime())
            {
                OsInfo macOs = OsInfo.DetectMacOs();
                if (macOs != null)
                {
                    return macOs;
                }
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                OsInfo linux = OsInfo.DetectLinux();
                if (linux != null)
                {
                    return linux;
                }
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                OsInfo windows = OsInfo.DetectWindows();
                if (windows != null)
                {
                    return windows;
                }
            }
            return new OsInfo(orrbkm.jcomod(46979), orrbkm.jcomod(46979), new System.Version(orrbkn.jcomog(2), orrbkn.jcomog(1), orrbkn.jcomog(1)), null);
        }
        /// <summary>
        /// Yields progressively shorter version strings, most specific first. A longer form comes
        /// only when Revision exceeds a threshold, a middle form when Minor does, and the shortest
        /// form always comes last. A null OsInfo or version yields nothing, and as an iterator
        /// nothing runs until enumeration.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> GetVersionStrings(OsInfo osInfo)
        {
            if (osInfo == null || osInfo.Version == null)
            {
                yield break;
            }
            if (osInfo.Version.Revision > orrbkn.jcomog(1))
            {
                yield return osInfo.Version.ToString(orrbkn.jcomog(3));
            }
            if (osInfo.Version.Minor > orrbkn.jcomog(1))
            {
                yield return osInfo.Version.ToString(orrbkn.jcomog(0));
            }
            yield return osInfo.Version.ToString(orrbkn.jcomog(2));
        }
        public static string GetPlatformName()
        {
            if (IsIos())
            {
                return orrbkm.jcomod(47003);
            }
            if (IsMacCatalyst())
            {
                return orrbkm.jcomod(47007);
            }
            if (IsAndroid())
            {
                return orrbkm.jcomod(45160);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX) || IsMacRuntime())
            {
                return orrbkm.jcomod(45152);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                return orrbkm.jcomod(45156);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                return orrbkm.jcomod(45182);
            }
            // Unlike GetOsInfo, this throws NotSupportedException when no platform check matches
            // instead of returning a default.
            throw new System.NotSupportedException(orrbkm.jcomod(45170));
        }
        public static string GetNativeRuntimeName()
        {
            if (IsIos())
            {
                return orrbkm.jcomod(45095);
            }
            if (IsMacCatalyst())
            {
                return orrbkm.jcomod(45115);
            }
            if (IsAndroid())
            {
                return orrbkm.jcomod(45109);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX) || IsMacRuntime())
            {
                // On Mac, the architecture chooses between two runtime names: one for the single
                // architecture string compared here, the other for every other architecture.
                if (!(GetArchitecture() == orrbkm.jcomod(45069)))
                {
                    return orrbkm.jcomod(45063);
                }
                return orrbkm.jcomod(45081);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                return orrbkm.jcomod(45079);
            }
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                return orrbkm.jcomod(45289);
            }
            // Like GetPlatformName, this throws when no platform check matches.
            throw new System.NotSupportedException(orrbkm.jcomod(45281));
        }
        protected PlatformInfo()
        {
        }
    }
}
