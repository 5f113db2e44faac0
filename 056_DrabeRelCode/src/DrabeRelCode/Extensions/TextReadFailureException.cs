/*
 * Exception with just a message, so handlers can catch this failure by type.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class TextReadFailureException : Exception
    {
        public TextReadFailureException(string message) : base(message)
        { }
    }
}
