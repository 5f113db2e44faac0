/*
 * Exception type for encoding failures. It derives from DrabeRelCodeException, so a handler for
 * that base type also catches it, and all three of its constructors are internal.
 */
using System;

namespace DrabeRelCode
{
    public class DrabeRelCodeEncodingException : DrabeRelCodeException
    {
        internal DrabeRelCodeEncodingException()
        {
        }

        internal DrabeRelCodeEncodingException(string message)
            : base(message)
        {
        }

        internal DrabeRelCodeEncodingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
