namespace IxtaVik
{
    /// <summary>
    /// The kinds of event that the screens hand to TzTypesSettings.OnLogMessage in its third, int
    /// argument.
    /// </summary>
    public static class TzEventType
    {
        public const int Error = 1;
    }
}
