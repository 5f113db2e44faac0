/*
 * Exception type for file-related failures. It derives from DrabeRelCodeException, so a handler
 * for the base type also catches it, and its constructors are internal.
 */
using System;

namespace DrabeRelCode
{
    public class DrabeRelCodeFileException : DrabeRelCodeException
    {
        internal DrabeRelCodeFileException()
        {
        }

        internal DrabeRelCodeFileException(string message)
            : base(message)
        {
        }

        internal DrabeRelCodeFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
