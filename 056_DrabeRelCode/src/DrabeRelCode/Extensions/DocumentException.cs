/*
 * A sealed exception type derived from upnqhs; its three constructors pass the message and inner
 * exception straight to the base.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class DocumentException : upnqhs {
        public DocumentException() {
        }

        public DocumentException(string message) : base(message) {
        }

        public DocumentException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
