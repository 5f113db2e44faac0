namespace IxtaVik
{
    /// <summary>How grave a logged message is; its text captions the log entry.</summary>
    public enum TzErrorLevel
    {
        [TzLocalization("Information")]
        Information,
        [TzLocalization("Warning")]
        Warning,
        [TzLocalization("Error")]
        Error,
        [TzLocalization("Error")]
        ExclusiveError
    }
}
