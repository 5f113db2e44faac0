/*
 * Subtype of NativeDependencyException with only a message and an optional inner exception, so
 * handlers for the base type receive it too.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class UnsupportedPlatformException : NativeDependencyException
    {
        public UnsupportedPlatformException(string message) : base(message)
        {
        }
        public UnsupportedPlatformException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
