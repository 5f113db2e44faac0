/*
 * Starts a file or program through the operating system shell, passing an empty argument string
 * when none is given.
 */
using System.Diagnostics;

namespace Obbenix.Fa.Client.Framework.Common;

public static class ProcessHelper
{
    public static Process? Start(string path, string? args = null)
    {
        var info = new ProcessStartInfo(path, args ?? string.Empty)
        {
            UseShellExecute = true
        };

        return Process.Start(info);
    }
}
