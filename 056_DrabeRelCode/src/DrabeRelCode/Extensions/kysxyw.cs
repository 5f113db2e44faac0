/*
 * Builds a diagnostic report by running a fixed sequence of capture steps into a new kysyae
 * created on each wugiif call, with each step gated by a flag on the options given to the
 * constructor. wugiif first resolves IEnvironmentInformation from LicenseServices.Current for the
 * virtual machine step, runs the steps in order, and passes the filled kysyae to ngncws.xiqfwl.
 * Each capture step wraps its work in a try that routes exceptions to hqxalr, so one failing step
 * does not stop the later ones. Environment variables, assemblies and processes are kept only when
 * kysyaj.ovssqr accepts their name against the matching option list.
 */
#nullable enable

#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Torsavex.Licensing;

#endregion

namespace DrabeRelCode.Extensions;

/// <summary>
///     Represents diagnostics report generator for a Licensing API.
/// </summary>
internal sealed class kysxyw : kysxyt
{
    /// <summary>
    /// Computed once from kytdkl.bpqynq(29) and cast to StringComparison, then shared by the
    /// environment variable, assembly and process name filters.
    /// </summary>
    private static readonly StringComparison NameComparison = (StringComparison)kytdkl.bpqynq(29);

    private EnvironmentReportOptions options;
    /// <summary>
    /// Reset at the start of every wugiif call and read only by CaptureVirtualMachineInformation.
    /// </summary>
    private IEnvironmentInformation? environmentInformation;

    /// <summary>
    ///     Initializes a new instance of the <see cref="kysxyw" /> class.
    /// </summary>
    /// <param name="target">The report that receives the collected data.</param>
    /// <param name="options">Options for the report generator.</param>
    public kysxyw(kysyae target, EnvironmentReportOptions options)
        : base(target)
    {
        this.options = options;
    }

    /// <summary>
    ///     Generates a diagnostic report for the Licensing API.
    /// </summary>
    /// <remarks>
    ///     The options provided to the constructor will determine what data is captured.
    /// </remarks>
    public override void wugiif()
    {
        // With no options nothing is captured and ngncws.xiqfwl is never called.
        if (options == null)
        {
            return;
        }

        // The as cast yields null when the returned service is not an IEnvironmentInformation,
        // which later makes the virtual machine step a no-op.
        environmentInformation = LicenseServices.Current.GetService(typeof(IEnvironmentInformation)) as IEnvironmentInformation;

        var report = new kysyae();

        CaptureApplicationInformation(report);
        CaptureUserInformation(report);
        CaptureVirtualMachineInformation(report);
        hqxalq(report);
        CaptureEnvironmentVariables(report);
        CaptureLoadedAssemblies(report);
        CaptureProcessInformation(report);

        // Runs only after every step has finished, so the report sent holds whatever the enabled
        // steps managed to add.
        ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 63504), kytdkl.bpqynq(801)), report);
    }

    private void CaptureApplicationInformation(kysyae target)
    {
        // Capture application information.
        if (!options.CollectApplicationInformation)
        {
            return;
        }

        try
        {
            // Application capture is handed to kysxys with the same target and options.
            new kysxys(target, options).wugiif();
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }
    }

    private void CaptureUserInformation(kysyae target)
    {
        // Capture user information.
        if (!options.CollectUserInformation)
        {
            return;
        }

        try
        {
            target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 61487), kytdkl.bpqynq(802)), Environment.UserName);
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }
    }

    private void CaptureVirtualMachineInformation(kysyae target)
    {
        // Capture virtual machine information.
        if (!options.CollectVirtualMachineInformation)
        {
            return;
        }

        // Even with the flag set, this step adds nothing when the service lookup found no
        // IEnvironmentInformation.
        if (environmentInformation is null)
        {
            return;
        }

        try
        {
            // The explicit object casts box the two booleans so the object-typed overload of
            // xiqfwl is chosen, while VirtualEnvironment goes through xiqfwn.
            target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 60318), kytdkl.bpqynq(803)), (object)environmentInformation.IsVirtualEnvironment);

            target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 60480), kytdkl.bpqynq(804)), (object)environmentInformation.IsSystemClockRollback);

            target.xiqfwn(kysykl.gknwmm(kytdko.bpqyoa("", 60414), kytdkl.bpqynq(806)), environmentInformation.VirtualEnvironment);
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }
    }

    private void CaptureEnvironmentVariables(kysyae target)
    {
        // Capture environment variables.
        if (!options.CollectEnvironmentVariables)
        {
            return;
        }

        var filterExceptions = options.EnvironmentVariables;

        try
        {
            var variables = new kysyae();

            // The dictionary from Environment.GetEnvironmentVariables has string keys, so the cast
            // to string holds for each entry.
            foreach (DictionaryEntry entry in Environment.GetEnvironmentVariables())
            {
                var key = (string)entry.Key;

                if (kysyaj.ovssqr(filterExceptions, key, NameComparison))
                {
                    variables.xiqfwj(key, entry.Value);
                }
            }

            // Because this is inside the try, an exception during the loop means no environment
            // variable entry is written at all.
            target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 60228), kytdkl.bpqynq(807)), variables);
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }
    }

    private void CaptureLoadedAssemblies(kysyae target)
    {
        // Capture loaded assemblies.
        if (!options.CollectLoadedAssemblies)
        {
            return;
        }

        // Created outside the try and written after it, so a failure while enumerating still
        // records the assemblies gathered so far, possibly an empty list.
        var assemblies = new List<kysyab>();

        var filterExceptions = options.AssemblyNames;

        try
        {
            Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();

            for (var index = 0; index < loaded.Length; index++)
            {
                var assembly = loaded[index];

                if (kysyaj.ovssqr(filterExceptions, assembly.FullName, NameComparison))
                {
                    assemblies.Add((kysyab)kysyaj.ovssrl(assembly));
                }
            }
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }

        target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 58564), kytdkl.bpqynq(808)), assemblies);
    }

    private void CaptureProcessInformation(kysyae target)
    {
        // Capture information about running processes.
        if (!options.CollectProcessInformation)
        {
            return;
        }

        var processes = new List<kysyab>();

        var filterExceptions = options.ProcessNames;

        try
        {
            Process[] running = Process.GetProcesses();

            for (var index = 0; index < running.Length; index++)
            {
                var process = running[index];

                // Reading a process name or details can throw for a process that has exited or
                // cannot be accessed, and this inner catch skips just that process.
                try
                {
                    if (kysyaj.ovssqr(filterExceptions, process.ProcessName, NameComparison))
                    {
                        processes.Add((kysyab)kysyaj.ovssrm(process, false));
                    }
                }
                catch
                {
                }
            }
        }
        catch (Exception exception)
        {
            hqxalr(exception);
        }

        // Like the assembly list, the process list is written even when the outer try caught an
        // exception.
        target.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 59367), kytdkl.bpqynq(809)), processes);
    }
}
