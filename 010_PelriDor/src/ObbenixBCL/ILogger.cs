namespace ObbenixBCL
{
    /// <summary>The logging of the bank communication.</summary>
    public static class BCLogger
    {
        /// <summary>What the bank communication writes its entries to (TelbeNix.BCLogger).</summary>
        public interface ILogger
        {
            void LogInfo(string message, object[] args);
            void LogError(string message, object[] args);
        }
    }
}
