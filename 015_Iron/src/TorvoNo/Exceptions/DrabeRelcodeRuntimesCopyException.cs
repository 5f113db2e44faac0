/*
 * Raised when prediction fails because a native library is missing; it can carry no message, a
 * message, or a message with its cause.
 */
using System;

namespace TorvoNo.Exceptions
{
    public class DrabeRelcodeRuntimesCopyException : Exception
    {
        internal DrabeRelcodeRuntimesCopyException()
        {
        }

        internal DrabeRelcodeRuntimesCopyException(string message) : base(message)
        {
        }

        internal DrabeRelcodeRuntimesCopyException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
