/*
 * An exception type whose two constructors pass a message, and optionally an inner exception,
 * straight to Exception.
 */
using System;

namespace LORRADEX
{
    public class AlibabaErrorException : Exception
    {
        public AlibabaErrorException(string message) : base(message)
        { }

        public AlibabaErrorException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
