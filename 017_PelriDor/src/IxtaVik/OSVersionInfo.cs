using System;
using Microsoft.Win32;

namespace IxtaVik
{
    /// <summary>
    /// The operating system the program runs on: its product name and edition (from the Windows
    /// registry where there is one), service pack, version and the bits of the system and the
    /// processor.
    /// </summary>
    public static class OSVersionInfo
    {
        private const string CurrentVersionKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        public static string Name => ReadCurrentVersion("ProductName") ?? Environment.OSVersion.VersionString;

        public static string Edition => ReadCurrentVersion("EditionID") ?? string.Empty;

        public static string ServicePack => Environment.OSVersion.ServicePack;

        public static Version Version => Environment.OSVersion.Version;

        public static int OSBits => Environment.Is64BitOperatingSystem ? 64 : 32;

        /// <summary>A 32-bit Windows on a 64-bit processor names the processor in PROCESSOR_ARCHITEW6432.</summary>
        public static int ProcessorBits =>
            Environment.Is64BitOperatingSystem || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")) ? 64 : 32;

        private static string ReadCurrentVersion(string name)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return null;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CurrentVersionKey))
                return key?.GetValue(name) as string;
        }
    }
}
