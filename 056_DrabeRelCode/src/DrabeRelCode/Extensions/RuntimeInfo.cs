using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Provides utility functions for retrieving runtime information and locating installed runtimes.
    /// </summary>
    internal abstract class RuntimeInfo
    {
        /// <summary>
        /// Retrieves string portion of a current 32-bit or 64-bit architecture
        /// </summary>
    public static string GetRuntimeIdentifier()
    {
        if (System.Environment.Is64BitProcess)
        {
            return "win-x64";
        }
        else
        {
            return "win-x86";
        }
    }
    /// <summary>
    /// Locates the runtime of the currently running application, if available.
    /// </summary>
    public static kytbon FindRuntime()
    {
        if (kytboi.iarosu(kytboj.Net))
        {
            var current = kytbon.hppigr();
            if (current != null)
            {
                return current;
            }
        }
        if (kytboi.iarosu(kytboj.NetFramework))
        {
            var iron = kytbon.hppigq();
            if (iron != null)
            {
                return iron;
            }
        }
        if (kytboi.iarosu(kytboj.NetCore))
        {
            var iron = kytbon.hppigs();
            if (iron != null)
            {
                return iron;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the version strings of the provided <paramref name="runtime"/>,
    /// from the most to the least specific.
    /// </summary>
    public static IEnumerable<string> GetVersionCandidates(kytbon runtime)
    {
        if (runtime == null)
        {
            yield break;
        }
        if (runtime.pmpevq.Revision > 0)
        {
            yield return runtime.pmpevq.ToString(3);
        }
        if (runtime.pmpevq.Minor > 0)
        {
            yield return runtime.pmpevq.ToString(2);
        }
        yield return runtime.pmpevq.ToString(1);
    }
    /// <summary>
    /// Retrieves the required dotnet runtime version.
    /// Throws an exception if not found.
    /// </summary>
    public static string GetTargetFramework()
    {
        if (kytboi.iarosu(kytboj.Net))
        {
            return "net6.0";
        }
        if (kytboi.iarosu(kytboj.NetFramework))
        {
            return "net45";
        }
        if (kytboi.iarosu(kytboj.NetCore))
        {
            return "netcoreapp3.1";
        }
        throw new System.NotSupportedException("Build type unknown.");
    }
    /// <summary>
    /// Retrieves the required dotnet runtime sdk version.
    /// Throws an exception if not found.
    /// </summary>
    public static string GetSdkTargetFramework()
    {
        if (kytboi.iarosu(kytboj.Net))
        {
            return "net6.0";
        }
        if (kytboi.iarosu(kytboj.NetFramework))
        {
            return "net45";
        }
        if (kytboi.iarosu(kytboj.NetCore))
        {
            return "netcoreapp3.1";
        }
        throw new System.NotSupportedException("Build type unknown.");
    }
    }
}
