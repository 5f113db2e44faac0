/*
 * Reports details of the host machine: operating system, processor, physical memory, the current
 * process's working set and the first video controller. Most of it runs WMI queries through
 * WMIHelper and reduces each result to one value. One shared instance is built by the static
 * constructor and exposed as Current. The class keeps no fields of its own, so every property runs
 * its query again on each read and nothing is cached. String properties keep the first returned
 * value or fall back to an empty string, while the memory and CPU counts fall back to 0 when their
 * query throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal sealed class EnvironmentInformation : IEnvironmentInformation
    {
        /// <summary>
        /// Shared instance, assigned once by the static constructor before the type is first used,
        /// so callers read this instead of constructing their own.
        /// </summary>
        public static readonly IEnvironmentInformation Current;
        static EnvironmentInformation()
        {
            Current = new EnvironmentInformation();
        }

        #region 宣告

        public string OSVersion
        {
            get
            {
                var versionChunks = WMIHelper.QueryValues("SELECT Version FROM Win32_OperatingSystem", new[] { "Version", "" });
                // Only the first returned value is kept; an empty result gives string.Empty
                // instead of an index error on element 0.
                return versionChunks.Length == 0 ? string.Empty : versionChunks[0];
            }
        }

        public string OSDescription
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("SELECT Name FROM Win32_OperatingSystem", new[] { "Name" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string OSArchitecture
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("SELECT OSArchitecture FROM Win32_OperatingSystem", new[] { "OSArchitecture" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string OSBuildNumber
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("", new[] { "" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public long TotalPhysicalMemorySize
        {
            get
            {
                try
                {
                    // Win32_PhysicalMemory yields one row per installed module, so the capacities
                    // are summed: two modules of 8589934592 bytes give 17179869184.
                    IEnumerable<IDictionary<string, object>> resultSet = WMIHelper.Query("SELECT Capacity FROM Win32_PhysicalMemory");
                    long totalSize = 0;
                    foreach (IDictionary<string, object> result in resultSet)
                    {
                        totalSize += Convert.ToInt64(result["Capacity"]);
                    }
                    return totalSize;
                }
                catch (Exception)
                {
                    // A failure during the query or conversion, including a row without a Capacity
                    // key, discards any partial sum, so 0 here means unknown rather than no
                    // memory.
                    return 0;
                }
            }
        }
        public long WorkingSet
        {
            get
            {
                // Working set of this process in bytes; Environment.WorkingSet is used only if no
                // Process object comes back.
                Process processInfo = Process.GetCurrentProcess();
                return processInfo == null ? Environment.WorkingSet : processInfo.WorkingSet64;
            }
        }
        public int CPUCoreCount
        {
            get
            {
                try
                {
                    var resultSet = WMIHelper.Query("SELECT NumberOfCores FROM Win32_Processor");
                    foreach (IDictionary<string, object> result in resultSet)
                    {
                        // Returns from inside the loop, so only the first processor row counts;
                        // two 8-core sockets report 8, not 16.
                        return Convert.ToInt32(result["NumberOfCores"]);
                    }
                }
                catch (Exception)
                {
                }
                // Reached when the query yields no rows or throws, so callers cannot tell those
                // cases apart.
                return 0;
            }
        }
        public int CPUClockSpeed
        {
            get
            {
                try
                {
                    var resultSet = WMIHelper.Query("SELECT CurrentClockSpeed FROM Win32_Processor");
                    foreach (IDictionary<string, object> result in resultSet)
                    {
                        // As with the core count, only the first processor's current speed is
                        // reported.
                        return Convert.ToInt32(result["CurrentClockSpeed"]);
                    }
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }

        public string OSManufacturer
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("SELECT Manufacturer FROM Win32_OperatingSystem", new[] { "Manufacturer" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string CPUModel
        {
            get
            {
                // Only the first processor's name is kept when several rows come back.
                var desChunks = WMIHelper.QueryValues("SELECT Name FROM Win32_Processor", new[] { "Name" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string CPUManufacturer
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("", new[] { "" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string MotherboardModel
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("", new[] { "" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string[] MACAddresses
        {
            get
            {
                return WMIHelper.QueryValues("", new[] { "" });
            }
        }

        public string[] IPAddresses
        {
            get
            {
                return WMIHelper.QueryValues("", new[] { "" });
            }
        }

        public string[] DiskDriveModels
        {
            get
            {
                return WMIHelper.QueryValues("", new[] { "" });
            }
        }

        public string BIOSVersion
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("", new[] { "" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public string MachineSerialNumber
        {
            get
            {
                var desChunks = WMIHelper.QueryValues("", new[] { "" });
                return desChunks.Length == 0 ? string.Empty : desChunks[0];
            }
        }

        public IDictionary<string, object> GPUInfoRaw
        {
            get
            {
                // Selects every property, so the dictionary carries all columns WMI exposes for
                // the controller. Unlike the numeric properties there is no try/catch here, so a
                // query failure reaches the caller.
                var resultSet = WMIHelper.Query("SELECT * FROM Win32_VideoController");
                foreach (IDictionary<string, object> result in resultSet)
                {
                    // Only the first video controller is returned; any further adapters are
                    // ignored.
                    return result;
                }
                // With no controller present an empty dictionary is returned rather than null, so
                // callers can look up keys without a null check.
                return new Dictionary<string, object>();
            }
        }
        #endregion
    }
}
