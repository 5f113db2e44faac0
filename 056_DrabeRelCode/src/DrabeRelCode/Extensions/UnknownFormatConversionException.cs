/*
 * Message-only exception, distinguished from others solely by its type.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class UnknownFormatConversionException : Exception
    {
        public UnknownFormatConversionException(string message) : base(message)
        { }
    }
}
