using System;

namespace Iron.BarCode.Extensions {
    /// <summary>
    /// Exception thrown when DigitalSignature operations fail
    /// </summary>
    internal class DigitalSignatureException : Exception
    {
        /// <summary>
        /// Thrown by the signing providers when a signature cannot be produced or does not fit.
        /// </summary>
        public DigitalSignatureException(string message) : base(message) { }
        public DigitalSignatureException(string message, Exception ex) : base(message, ex) { }
    }
}
