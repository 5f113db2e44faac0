/*
 * Reports the platform from Environment.OSVersion, along with the current user name and the OS
 * version string. IsOperatingSystem detects the platform on first use and caches the result in a
 * static field, so later calls only compare against the cached kytboj value.
 */
using System;
namespace DrabeRelCode.Extensions
{
    static class OS
    {
        public static bool IsOperatingSystem(kytboj operatingSystem)
        {
            kytboj current = detectedOperatingSystem;
            // While the cached value is still Unknown, detection runs again on each call,
            // including when detection itself returned Unknown.
            if (current == kytboj.Unknown)
            {
                detectedOperatingSystem = DetectOperatingSystem();
            }

            return operatingSystem == detectedOperatingSystem;
        }
        public static string UserName
        {
            get
            {
                return "" + Environment.UserName + "";
            }
        }
        public static string OSVersion
        {
            get
            {
                return Environment.OSVersion.ToString();
            }
        }

        private static kytboj DetectOperatingSystem()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.Win32NT:
                case PlatformID.WinCE:
                    return kytboj.Windows;
                case PlatformID.Unix:
                    // On a Unix platform ID, kytboj.MacOs is returned only when all four
                    // directories built from WINDIR and SYSTEMDRIVE exist; otherwise the result is
                    // kytboj.Linux.
                    if (System.IO.Directory.Exists("" + Environment.GetEnvironmentVariable("" + "WINDIR" + "") + "" + "\\SysWOW64" + "") && System.IO.Directory.Exists("" + Environment.GetEnvironmentVariable("" + "SYSTEMDRIVE" + "") + "" + "\\Program Files (x86)\\" + "") && System.IO.Directory.Exists("" + Environment.GetEnvironmentVariable("" + "SYSTEMDRIVE" + "") + "" + "\\Users\\" + "") && System.IO.Directory.Exists("" + Environment.GetEnvironmentVariable("" + "SYSTEMDRIVE" + "") + "" + "\\Windows\\" + ""))
                    {
                        return kytboj.MacOs;
                    }

                    return kytboj.Linux;
                case PlatformID.MacOSX:
                    return kytboj.MacOs;
                // Any other PlatformID, such as Xbox, maps to Unknown.
                default:
                    return kytboj.Unknown;
            }
        }
        private static kytboj detectedOperatingSystem = kytboj.Unknown;
    }
}
