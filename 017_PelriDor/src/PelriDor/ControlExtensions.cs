/*
 * Reports design-time hosting by checking whether the current process name contains
 * "DesignToolsServer"; the control it is called on is not consulted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace PelriDor;

public static class ControlExtensions
{
    public static bool IsInDesignMode(this Control e)
    {
        var process = Process.GetCurrentProcess();

        return process.ProcessName.Contains("DesignToolsServer");
    }
}
