/*
 * Pairs a success flag with a message string in one mutable object.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class StatusMessage {
        public bool Success;
        public string Message;
    }
}
