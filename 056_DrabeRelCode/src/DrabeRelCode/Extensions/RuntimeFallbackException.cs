/*
 * A RuntimeSetupException subtype that callers can catch on its own. It adds no state and only
 * forwards the message and inner exception.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class RuntimeFallbackException : RuntimeSetupException {
        public RuntimeFallbackException(string message)
            : base(message)
        {
        }

        public RuntimeFallbackException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
