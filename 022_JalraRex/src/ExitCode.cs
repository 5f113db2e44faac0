namespace JalraRex
{
    /// <summary>The exit codes the server process ends with when it cannot go on (0 is a normal end).</summary>
    public enum ExitCode
    {
        /// <summary>The command-tracking (log) thread failed.</summary>
        ExceptionInLogThread = 1,
    }
}
