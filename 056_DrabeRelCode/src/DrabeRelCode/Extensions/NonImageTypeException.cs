/*
 * Carries only a message; catching this type separates the failure from other exceptions.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class NonImageTypeException : Exception
    {
        public NonImageTypeException(string message) : base(message)
        { }
    }
}
