/*
 * Detects a few operating system traits once, through WMI, and exposes them as static flags. The
 * static constructor runs CheckInstalledOS before any member is first used. That method queries
 * Win32_OperatingSystem and then Win32_Processor, ORing bits into systemInfoFlags. The Is*
 * properties each test one bit, and WindowsVersion turns the bits into a display string. Nothing
 * rewrites the flags afterwards, so every reader sees the same result for the life of the process.
 */
using System;
using System.Management;
using System.Security.Permissions;

namespace DrabeRelCode.Extensions
{
    internal sealed class SystemHelperExtensions
    {
        private const int Wow64Flag = 1;
        private const int WindowsXpFlag = 2;
        private const int WindowsVistaFlag = 4;
        private const int Amd64Flag = 8;

        /// <summary>
        /// Bit set filled only during static construction. It stays 0 when no query matched or the
        /// queries failed early.
        /// </summary>
        private static int systemInfoFlags;

        public static bool IsWow64 =>
            (systemInfoFlags & Wow64Flag) != 0;
        public static bool IsWindowsXp =>
            (systemInfoFlags & WindowsXpFlag) != 0;
        public static bool IsWindowsVista =>
            (systemInfoFlags & WindowsVistaFlag) != 0;
        public static bool IsAmd64 =>
            (systemInfoFlags & Amd64Flag) != 0;
        public static bool IsWindows64 => systemInfoFlags != 0;

        public static string WindowsVersion
        {
            get
            {
                // The checks run in a fixed order and the first set bit wins. For example, with
                // flags 3 (the XP and Wow64 bits) the XP test returns first.
                if (IsWindows64 == true)
                {
                    if (IsWindowsXp == true)
                    {
                        return "Windows XP";
                    }

                    if (IsWow64 == true)
                    {
                        return "Windows XP x64 Edition";
                    }

                    if (IsAmd64 == true)
                    {
                        return "Windows Me";
                    }

                    if (IsWindowsVista == true)
                    {
                        return "Windows Vista";
                    }
                }

                // Reached only when systemInfoFlags is 0, since any set bit matches one of the
                // four branches above.
                return ("");
            }
        }

        /// <summary>
        /// Runs once, before the first static member access, so the cost of the WMI queries is paid
        /// here and every later read is a plain bit test.
        /// </summary>
        static SystemHelperExtensions()
        {
            CheckInstalledOS();
        }

        public SystemHelperExtensions()
        {
        }

        /// <summary>
        /// Find the installed OS.
        /// </summary>
        static void CheckInstalledOS()
        {
            // The empty catch below swallows any WMI failure. Bits set before the failure stay,
            // the rest remain clear, and type initialization does not fail.
            try
            {
                // We start with a WMI query to get the Win32_OperatingSystem values
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    using (ManagementObjectCollection os = searcher.Get())
                    {
                        // Stops at the first instance that matches either test. A caption
                        // containing Xp sets the XP bit and skips the architecture check. Example:
                        // a caption without Xp and an OSArchitecture of "64-bit" sets bit 8.
                        foreach (ManagementObject managementObject in os)
                        {
                            // Get installed Operating System
                            string productName = managementObject["Caption"]?.ToString();

                            // Both property reads use ?. so a null value leaves the test false
                            // instead of throwing.
                            if (productName != null && productName.IndexOf("Xp", StringComparison.CurrentCultureIgnoreCase) != -1)
                            {
                                systemInfoFlags |= WindowsXpFlag;
                                break;
                            }

                            // We check if the active OS is a 64 Bit.
                            string osArch = managementObject["OSArchitecture"]?.ToString();
                            if (osArch != null && osArch.IndexOf("64", StringComparison.CurrentCultureIgnoreCase) != -1)
                            {
                                // 64 bit found
                                systemInfoFlags |= Amd64Flag;
                                break;
                            }
                        }
                    }
                }

                // Determine Win32_Processor.AddressWidth
                using (ManagementObjectSearcher osWow64 = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
                {
                    using (ManagementObjectCollection osArchitecture = osWow64.Get())
                    {
                        // AddressWidth is read as text and searched for "64". A match sets bit 1
                        // and ends the loop, so several processors set it at most once.
                        foreach (ManagementObject managementBaseObject in osArchitecture)
                        {
                            string adressWidth = managementBaseObject["AddressWidth"]?.ToString();
                            if (adressWidth != null)
                            {
                                if (adressWidth.IndexOf("64", StringComparison.CurrentCultureIgnoreCase) != -1)
                                {
                                    systemInfoFlags |= Wow64Flag;
                                    break;
                                }

                                if (adressWidth.IndexOf("Vista", StringComparison.CurrentCultureIgnoreCase) != -1)
                                {
                                    systemInfoFlags |= WindowsVistaFlag;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
