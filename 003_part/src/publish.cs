/*
 * Command-line helper that installs or removes a fixed set of assemblies from the Global Assembly
 * Cache, registers or unregisters one of them, and uninstalls a Windows service. Main checks for
 * flag arguments in a fixed order and runs the matching batch method for each one present. Each
 * batch method joins the file names in GacAssemblies or RegAssemblies with the current directory
 * and passes each path to a per-file method. The per-file methods call the shared Publish
 * instance. They report failure as false and write any exception to the event log under the source
 * in ObbenixConst.
 */
#pragma warning disable CS8071
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.EnterpriseServices.Internal;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

public static class Program
{
    // Public Methods

    public static int Main(string[] args)
    {
        // Stays 0 unless an exception escapes a step; any step that returns false ends Main at
        // once with that step's own negative code.
        int retValue = 0;

        try
        {
            // File names are resolved against the process's working directory, so the tool must be
            // started from the folder that holds the assemblies.
            string activePath = Environment.CurrentDirectory;
            List<string> argLines = new List<string>(args);

            // Flags are matched exactly and case-sensitively, and several may be given together.
            // For example, "-installFiles -registerAssemblies" installs into the GAC first and
            // then registers.
            if (argLines.Contains("-installFiles") == true)
            {
                if (GacInstallFiles(activePath) == false)
                {
                    return -2;
                }
            }

            if (argLines.Contains("-uninstallFiles") == true)
            {
                if (GacUninstallFiles(activePath) == false)
                {
                    return -3;
                }
            }

            if (argLines.Contains("-registerAssemblies") == true)
            {
                if (RegisterAssemblies(activePath) == false)
                {
                    return -3;
                }
            }

            if (argLines.Contains("-unregisterAssemblies") == true)
            {
                if (UnregisterAssemblies(activePath) == false)
                {
                    return -4;
                }
            }

            if (argLines.Contains("-uninstallWindowsService") == true)
            {
                // The service name and log path come from fixed positions 1 and 2, not from the
                // positions after the flag. With only "-uninstallWindowsService", the built-in
                // default name and a temp-folder log are used.
                string sName = args.Length > 1 ? args[1] : "OBBENIX Scan";
                // The log file name carries a timestamp running from the two-digit year to the
                // seconds on a 12-hour clock ("hh"), so runs within the same second share a file.
                string logPath = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), string.Format("ObbenixUninstallService{0:yyMMddhhmmss}.log", DateTime.Now));
                if (UninstallWindowsService(sName, logPath) == false)
                {
                    return -5;
                }
            }
        }
        catch (Exception)
        {
            // Reached for any exception thrown outside the per-item try blocks, including from
            // argument handling.
            retValue = -1;
        }

        return retValue;
    }

    public static bool GacInstallFiles(string path)
    {
        // Every file is attempted even after a failure, so one bad file does not stop the rest. An
        // empty list returns true.
        bool retValue = true;

        foreach (string assembly in GacAssemblies)
        {
            if (GacInstallFile(Path.Combine(path, assembly)) == false)
            {
                retValue = false;
            }
        }

        return retValue;
    }

    public static bool GacUninstallFiles(string path)
    {
        bool retValue = true;

        foreach (string assembly in GacAssemblies)
        {
            if (GacUninstallFile(Path.Combine(path, assembly)) == false)
            {
                retValue = false;
            }
        }

        return retValue;
    }

    public static bool RegisterAssemblies(string path)
    {
        bool retValue = true;

        foreach (string assembly in RegAssemblies)
        {
            if (RegisterAssembly(Path.Combine(path, assembly)) == false)
            {
                retValue = false;
            }
        }

        return retValue;
    }

    public static bool UnregisterAssemblies(string path)
    {
        bool retValue = true;

        foreach (string assembly in RegAssemblies)
        {
            if (UnregisterAssembly(Path.Combine(path, assembly)) == false)
            {
                retValue = false;
            }
        }

        return retValue;
    }

    public static bool GacInstallFile(string assemblyPath)
    {
        // A missing file returns false without an event-log entry, so it counts as a failure in
        // the batch result.
        if (!File.Exists(assemblyPath))
            return false;

        bool isSuccess = false;

        try
        {
            // Publish.GacInstall takes the full file path and adds that assembly to the Global
            // Assembly Cache.
            publish.GacInstall(assemblyPath);
            isSuccess = true;
        }
        catch (Exception e)
        {
            // Log would be better but no guarantee folder exists
            EventLog.WriteEntry(ObbenixConst.EventSource,
                    "GAC Install File Exception" + Environment.NewLine + Environment.NewLine +
                    "Exception Type: " + e.GetType()?.ToString() + Environment.NewLine + Environment.NewLine +
                    "Exception StackTrace: " + e.StackTrace, EventLogEntryType.Error);
        }

        return isSuccess;
    }

    public static bool GacUninstallFile(string assemblyPath)
    {
        if (!File.Exists(assemblyPath))
            return false;

        bool isSuccess = false;

        try
        {
            // GacRemove is passed the file path too, so the file must still be on disk when
            // uninstalling. Otherwise the existence check above fails first.
            publish.GacRemove(assemblyPath);
            isSuccess = true;
        }
        catch (Exception e)
        {
            // Log would be better but no guarantee folder exists
            EventLog.WriteEntry(ObbenixConst.EventSource,
                    "GAC Uninstall File Exception" + Environment.NewLine + Environment.NewLine +
                    "Exception Type: " + e.GetType()?.ToString() + Environment.NewLine + Environment.NewLine +
                    "Exception StackTrace: " + e.StackTrace, EventLogEntryType.Error);
        }

        return isSuccess;
    }

    public static bool RegisterAssembly(string assemblyPath)
    {
        if (!File.Exists(assemblyPath))
            return false;

        bool isSuccess = false;

        try
        {
            // Registers the assembly's types for COM through Publish.RegisterAssembly.
            publish.RegisterAssembly(assemblyPath);
            isSuccess = true;
        }
        catch (Exception e)
        {
            // Log would be better but no guarantee folder exists
            EventLog.WriteEntry(ObbenixConst.EventSource,
                    "Register Assembly Exception" + Environment.NewLine + Environment.NewLine +
                    "Exception Type: " + e.GetType()?.ToString() + Environment.NewLine + Environment.NewLine +
                    "Exception StackTrace: " + e.StackTrace, EventLogEntryType.Error);
        }

        return isSuccess;
    }

    public static bool UnregisterAssembly(string assemblyPath)
    {
        if (!File.Exists(assemblyPath))
            return false;

        bool isSuccess = false;

        try
        {
            publish.UnRegisterAssembly(assemblyPath);
            isSuccess = true;
        }
        catch (Exception e)
        {
            // Log would be better but no guarantee folder exists
            EventLog.WriteEntry(ObbenixConst.EventSource,
                    "Unregister Assembly Exception" + Environment.NewLine + Environment.NewLine +
                    "Exception Type: " + e.GetType()?.ToString() + Environment.NewLine + Environment.NewLine +
                    "Exception StackTrace: " + e.StackTrace, EventLogEntryType.Error);
        }

        return isSuccess;
    }

    public static bool UninstallWindowsService(string serviceName, string logPath)
    {
        try
        {
            ServiceController ctl = FindService(serviceName);

            // If no service matches, nothing is done and the method still returns true, so running
            // it again on a removed service counts as success.
            if (ctl != null)
            {
                ServiceInstaller ServInstaller = new ServiceInstaller();
                // The installer writes its progress to logPath; the null argument means no
                // command-line parameters are passed.
                InstallContext Context = new InstallContext(logPath, null);
                ServInstaller.Context = Context;
                ServInstaller.ServiceName = serviceName;
                // The null saved state is passed because nothing was stored from an earlier
                // install step.
                ServInstaller.Uninstall(null);
            }
        }
        catch (Exception e)
        {
            // Log would be better but no guarantee folder exists
            EventLog.WriteEntry(ObbenixConst.EventSource,
                    $"Uninstall Windows Service '{serviceName}'" + Environment.NewLine + Environment.NewLine +
                    "Exception Type: " + e.GetType()?.ToString() + Environment.NewLine + Environment.NewLine +
                    "Exception StackTrace: " + e.StackTrace, EventLogEntryType.Error);

            return false;
        }

        return true;
    }

    public static ServiceController FindService(string serviceName)
    {
        // Only services returned by GetServices are searched, and the comparison ignores case, so
        // "obbenix scan" matches "OBBENIX Scan".
        foreach (ServiceController sc in ServiceController.GetServices())
        {
            // serviceName must not be null, because ToUpper is called on it. Main always supplies
            // a value.
            if (serviceName.ToUpper() == sc.ServiceName.ToUpper())
                return sc;
        }
        // Null signals "not installed" to UninstallWindowsService.
        return null;
    }

    // Gac Assemblies
    static Publish publish = new Publish();
    /// <summary>
    /// File names only, not paths. Main's working directory supplies the folder, and the five files
    /// are processed in this order for both install and uninstall.
    /// </summary>
    static string[] GacAssemblies = new string[]
    {
        "OBBENIX Types.dll",
        "OBBENIX SAPI.dll",
        "OBBENIX LIB.dll",
        "OBBENIX CLIB.dll",
        "OBBENIX SLIB.dll"
    };

    // Registered Assemblies
    static string[] RegAssemblies = new string[]
    {
            "OBBENIX SAPI.dll"
    };
};

/// <summary>
/// Holds the event-log source name shared by every error handler above.
/// </summary>
public static class ObbenixConst
{
    public const string EventSource = "Obbenix";
}
