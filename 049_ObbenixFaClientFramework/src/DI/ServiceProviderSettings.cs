/*
 * Decides once, when the type is first used, whether the process runs in design mode by checking
 * whether its process name contains DesignToolsServer. Runtime mode is the opposite.
 */
using System;
using System.Diagnostics;
using Microsoft.Extensions.DependencyInjection;

namespace Obbenix.Fa.Client.Framework.DI;

public static class ServiceProviderSettings
{
    private static readonly bool _isDesignMode = ComputeIsDesignMode();


    private static bool ComputeIsDesignMode()
    {
        using Process process = Process.GetCurrentProcess();
        return process.ProcessName.Contains("DesignToolsServer");
    }


    public static bool IsDesignMode => _isDesignMode;
    public static bool IsRuntimeMode => !_isDesignMode;
}
