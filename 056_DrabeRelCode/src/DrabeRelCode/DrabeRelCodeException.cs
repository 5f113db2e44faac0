/*
 * Base exception type for the encoding and file exceptions shown here. It derives from
 * System.Exception and has internal constructors that only forward to Exception.
 */
using System;

namespace DrabeRelCode
{
    public class DrabeRelCodeException : Exception
    {
        internal DrabeRelCodeException()
        {
        }

        internal DrabeRelCodeException(string message)
            : base(message)
        {
        }

        internal DrabeRelCodeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
