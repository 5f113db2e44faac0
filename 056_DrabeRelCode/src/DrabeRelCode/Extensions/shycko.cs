using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions;

/// <summary>
///     Collects diagnostic information about the current error and environment.
/// </summary>
internal sealed class shycko :
    shyckl
{
    private shyckx _settings;
    private shycix _exceptionInfo;

    /// <summary>
    ///     Constructs a new instance of the <see cref="shycko" /> class.
    /// </summary>
    /// <param name="events"> The collection the gathered details are reported to. </param>
    /// <param name="settings"> An object that represents the collection settings. </param>
    public shycko(shycms events, shyckx settings)
        : base(events)
    {
        this._settings = settings;
    }

    /// <summary>
    ///     Gathers the enabled diagnostic details and stores them.
    /// </summary>
    public override void yuxlrg()
    {
        if (this._settings is null)
        {
            return;
        }

        this._exceptionInfo = shycjt.bakvqr.rurofl(typeof(shycix)) as shycix;

        var errorEvents = new shycms();

        this.AddExceptionTypeToEvents(errorEvents);
        this.AddUserNameToEvents(errorEvents);
        this.AddEnvironmentVariablesToEvents(errorEvents);
        this.AddAssembliesToEvents(errorEvents);
        this.AddProcessesToEvents(errorEvents);
        this.dtgphe(errorEvents);
        this.AddNestedDetailsToEvents(errorEvents);

        this.ulhotz.uciqrs("Current state", errorEvents);
    }

    /// <summary>
    ///     Runs the nested collector on the given list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list to which the details will be added. </param>
    private void AddNestedDetailsToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqcsw)
        {
            return;
        }

        try
        {
            new shyckk(errorEvents, this._settings).yuxlrg();
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }
    }

    /// <summary>
    ///     Adds the current environment username to the provided list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list where error events will be added. </param>
    private void AddUserNameToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqcsx)
        {
            return;
        }

        try
        {
            errorEvents.uciqrs("UserName", Environment.UserName);
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }
    }

    /// <summary>
    ///     Adds exception information to the given list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list of error events to add exception information to. </param>
    private void AddExceptionTypeToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqcta)
        {
            return;
        }

        if (this._exceptionInfo is null)
        {
            return;
        }

        try
        {
            errorEvents.uciqrs(
                "Ex type",
                (object)this._exceptionInfo.wjaxrx);
            errorEvents.uciqrs("Ex message", (object)this._exceptionInfo.wjaxrz);
            errorEvents.uciqru("Ex inner ex", this._exceptionInfo.wjaxry);
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }
    }

    /// <summary>
    ///     Adds the matching environment variables to the list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list to which the environment variables will be added. </param>
    private void AddEnvironmentVariablesToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqcsy)
        {
            return;
        }

        var includedVariables = this._settings.cfqcsz;

        try
        {
            var environmentVariables = new shycms();

            foreach (DictionaryEntry environment in Environment.GetEnvironmentVariables())
            {
                var envKey = (string)environment.Key;
                if (shycmx.kmynpu(includedVariables, envKey, StringComparison.OrdinalIgnoreCase))
                {
                    environmentVariables.uciqrq(envKey, environment.Value);
                }
            }

            errorEvents.uciqrs("Environment Variables", environmentVariables);
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }
    }

    /// <summary>
    ///     Adds information on the matching loaded assemblies to the list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list of error events to which to append assembly information. </param>
    private void AddAssembliesToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqctb)
        {
            return;
        }

        var techApps = new List<shycmp>();
        var includedAssemblies = this._settings.cfqctd;

        try
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();

            for (var i = 0; i < assemblies.Length; i++)
            {
                var assembly = assemblies[i];
                if (!shycmx.kmynpu(includedAssemblies, assembly.FullName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                techApps.Add((shycmp)shycmx.kmynqo(assembly));
            }
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }

        errorEvents.uciqrs("Software versions", techApps);
    }

    /// <summary>
    ///     Adds the matching running processes to the given list of error events.
    /// </summary>
    /// <param name="errorEvents"> The list to add the process details to. </param>
    private void AddProcessesToEvents(shycms errorEvents)
    {
        if (!this._settings.cfqcte)
        {
            return;
        }

        var process = new List<shycmp>();
        var includedProcesses = this._settings.cfqctf;

        try
        {
            var proceses = Process.GetProcesses();

            for (var i = 0; i < proceses.Length; i++)
            {
                var item = proceses[i];

                try
                {
                    if (shycmx.kmynpu(includedProcesses, item.ProcessName, StringComparison.OrdinalIgnoreCase))
                    {
                        process.Add((shycmp)shycmx.kmynqp(item, false));
                    }
                }
                catch
                {
                }
            }
        }
        catch (Exception ex)
        {
            this.dtgphf(ex);
        }

        errorEvents.uciqrs("Running processes", process);
    }
}
