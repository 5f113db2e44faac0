using System.Diagnostics;
using ObbenixUtils;

public static class ServerModuleWatcher
{
    /// <summary>
    /// Exposes the shared stopwatch from SlibWatcher so server-side code reads the same timing
    /// source.
    /// </summary>
    public static Stopwatch SW => SlibWatcher.SW; //to transition glob to server
}
