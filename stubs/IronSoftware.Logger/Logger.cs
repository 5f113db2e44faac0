// Stand-in for IronSoftware.Logger, which no registry serves: each message is written to the trace
// (System.Diagnostics.Trace), the colour it names is not kept.
using System;
using System.Diagnostics;

namespace IronSoftware
{
    public static class Logger
    {
        public static void Log(string message, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            Trace.WriteLine(message);
        }
    }
}
