/*
 * Pairs a success flag with message text.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class StatusMessage
    {
        public bool Success;
        public string Message;

        /// <summary>
        /// Leaves Success false and Message null until callers assign them.
        /// </summary>
        public StatusMessage()
        {
        }
    }
}
