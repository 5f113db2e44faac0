/*
 * Answers platform questions for the running process: CPU architecture, an OsDistribution,
 * version-name strings and a platform id and name. Each platform check goes through
 * RuntimeInformation in the same order, first macOS, then Linux, then Windows, with text matches
 * on OSDescription for two further systems. GetDistribution delegates to the OsDistribution
 * factories and moves on when one of them returns null. GetPlatformId and GetPlatformName throw
 * NotSupportedException when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// General operating system helpers.
    /// </summary>
    internal abstract class OsHelper
    {
        public static string GetArchitecture()
        {
            // Arm64 is tested first because Environment.Is64BitProcess is also true on Arm64 and
            // would otherwise pick the generic 64-bit value.
            if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
                return mkoutv.njytvz(3168);
            return Environment.Is64BitProcess ? mkoutv.njytvz(3194) : mkoutv.njytvz(3198);
        }



        /// <summary>
        /// Never returns null: when every check fails or every factory returns null, a generic
        /// distribution with version 1.0.0 is built.
        /// </summary>
        public static OsDistribution GetDistribution()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                var distroMac =  OsDistribution.GetMac();
                if (distroMac != null)
                    return distroMac;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                var distroLinux =  OsDistribution.GetLinux();
                if (distroLinux != null)
                    return distroLinux;
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var distroWin =  OsDistribution.GetWindows();
                if (distroWin != null)
                    return distroWin;
            }

            // These text matches run only after the three RuntimeInformation platform checks have
            // failed or their factories returned null.
            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(1003)))
            {
                var distroAndroid =  OsDistribution.GetAndroid();
                if (distroAndroid != null)
                    return distroAndroid;
            }

            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(855)))
            {
                var distroIos =  OsDistribution.GetIos();
                if (distroIos != null)
                    return distroIos;
            }

            return new OsDistribution(mkoutv.njytvz(746), mkoutv.njytvz(746), new Version(1,0,0));
        }


        /// <summary>
        /// Returns version names from most-specific to least.
        /// </summary>
        /// <param name="distro">The distro.</param>
        /// <returns></returns>
        public static IEnumerable<string> GetVersionNames(OsDistribution distro)
        {
            // Yields nothing for a null distribution or a null version.
            if (distro?.OsVersion == null)
                yield break;

            if (distro.OsVersion.Revision > 0)
                yield return distro.OsVersion.ToString(3);
            if (distro.OsVersion.Minor > 0)
                yield return distro.OsVersion.ToString(2);

            // Always yielded last, so a version such as 1.0.0 produces just "1".
            yield return distro.OsVersion.ToString(1);
        }


        public static string GetPlatformId()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                return mkoutv.njytvz(599);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return mkoutv.njytvz(628);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return mkoutv.njytvz(526);

            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(514)))
                return mkoutv.njytvz(539);

            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(543)))
                return mkoutv.njytvz(543);

            // Reached only when no platform check or OSDescription match succeeds.
            throw new NotSupportedException(mkoutv.njytvz(535));
        }

        public static string GetPlatformName()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                return mkoutv.njytvz(474);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return mkoutv.njytvz(476);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return mkoutv.njytvz(470);

            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(494)))
                return mkoutv.njytvz(487);

            if (RuntimeInformation.OSDescription.ToLower().Contains(mkoutv.njytvz(507)))
                return mkoutv.njytvz(499);

            throw new NotSupportedException(mkoutv.njytvz(395));
        }
    }
}
