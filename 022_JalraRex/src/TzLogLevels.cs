namespace JalraRex
{
    /// <summary>
    /// The levels of the server log: a message is written when the configured log level
    /// (TzTypesSettings.LogLevel) is at least its level, so errors always are, traces only at the highest.
    /// </summary>
    public enum LogLevel
    {
        Error = 0,
        Warning = 1,
        Information = 2,
        Debug = 3,
        Trace = 4,
    }

    /// <summary>The areas that log their steps (as the message's prefix).</summary>
    public enum LogEvents
    {
        ReportBLL,
        Data,
    }
}
