namespace JalraRex
{
    /// <summary>
    /// The input of the user message command (BroadcastMessage): a "Message" table with one "text"
    /// row, as the user management's active connections screen sends it.
    /// </summary>
    internal static class TzMessage
    {
        public const string TableName = "Message";
        public const string text = "text";
    }

    /// <summary>The target users of the message and kick commands: a "User" table (login, netClientFID).</summary>
    internal static class TzUser
    {
        public const string TableName = "User";
    }
}
