using System;

#pragma warning disable 1591 ,1572,1573

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides information about the current environment.
    /// </summary>
    internal static partial class Environment
    {
        private static PlatformType _platform = PlatformType.Unknown;

        /// <summary>
        /// Gets a fixed description string.
        /// </summary>
        public static string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the version string of the current operating system.
        /// </summary>
        public static string OSVersion
        {
            get { return System.Environment.OSVersion.ToString(); }
        }

        /// <summary>
        /// Tests whether the current operating system is of the given platform type.
        /// </summary>
        public static bool IsOSPlatform(PlatformType platformType)
        {
            if (_platform == PlatformType.Unknown)
                _platform = GetPlatformType();

            return platformType == _platform;
        }
    }

    /// <summary>
    /// Gets environment parameters.
    /// </summary>
    internal static class AppDomain
    {
        /// <summary>
        /// Gets the full base directory where the assembly is loaded.
        /// </summary>
        public static string BaseDirectory
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
