using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode
{
    /// <summary>
    /// Records the public API calls (BarcodeReader, the writers) with their arguments: written for the
    /// build from those callers. It sends nothing anywhere; the call goes to the debug trace.
    /// </summary>
    internal static class MethodCallLogger
    {
        internal static void Log(MethodBase method, object[] arguments)
        {
            Debug.WriteLine(method?.DeclaringType?.Name + "." + method?.Name + "(" + string.Join(", ", arguments.Select(a => a?.GetType().Name ?? "null")) + ")");
        }
    }
}
