/*
 * Adapts the NLogger base, created with the name "BankCommunication", to the bank-communication
 * ILogger interface, forwarding info and error messages to the base logging methods.
 */
namespace TelbeNix
{
    public class BCLogger : Obbenix.Fa.Shared.LogHelpers.NLogger, ObbenixBCL.BCLogger.ILogger
    {
        public BCLogger() : base("BankCommunication")
        {
        }

        void ObbenixBCL.BCLogger.ILogger.LogInfo(string message, object[] args)
        {
            LogInfo(message, args);
        }

        void ObbenixBCL.BCLogger.ILogger.LogError(string message, object[] args)
        {
            LogError(message, args);
        }
    }
}
