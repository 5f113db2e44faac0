/*
 * Base exception for runtime setup failures. It is not sealed, so more specific setup errors
 * derive from it and can be caught together.
 */
namespace DrabeRelCode.Extensions {
    internal class RuntimeSetupException : System.Exception {
        public RuntimeSetupException()
        { }
        public RuntimeSetupException(string message)
            : base(message)
        {
        }

        public RuntimeSetupException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
