internal static class ConfigKeys
{
    /// <summary>
    /// This value is not used by ScanningClient.
    /// </summary>
    internal const string UnknownKey = "U";
    /// <summary>
    /// Each of these values is an appSettings key name, not a folder path.
    /// </summary>
    internal const string ProcessedKey = "Processed";
    internal const string ErrorKey = "Error";
    internal const string ProcessingKey = "Processing";
    internal const string InboxKey = "Inbox";
}
