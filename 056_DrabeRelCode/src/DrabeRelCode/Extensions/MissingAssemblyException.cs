/*
 * Message-only exception; its own type lets catch blocks single this failure out.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class MissingAssemblyException : Exception
    {
        public MissingAssemblyException(string message) : base(message)
        { }
    }
}
