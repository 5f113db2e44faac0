/*
 * Plain message exception whose distinct type lets callers catch this case alone.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class RenderException : Exception
    {
        public RenderException(string message) : base(message)
        { }
    }
}
