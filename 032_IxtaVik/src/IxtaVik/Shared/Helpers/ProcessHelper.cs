/*
 * Starts a program, document or URL through the operating system shell, with optional arguments.
 */
using System.Diagnostics;

namespace IxtaVik.Shared.Helpers;

public static class ProcessHelper
{
    public static Process Start(string path, string args = null)
    {
        var startInfo = new ProcessStartInfo(path, args) { UseShellExecute = true };
        return Process.Start(startInfo);
    }
}
