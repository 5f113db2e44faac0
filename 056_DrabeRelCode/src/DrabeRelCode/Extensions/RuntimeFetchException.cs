/*
 * Another RuntimeSetupException subtype, told apart by its type alone. Both constructors just pass
 * the message and inner exception to the base.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class RuntimeFetchException : RuntimeSetupException {
        public RuntimeFetchException(string message)
            : base(message)
        {
        }

        public RuntimeFetchException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
