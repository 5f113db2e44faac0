/*
 * Subtype of NativeDependencyException with only a message and an optional inner exception;
 * handlers catching the base type also receive it.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class NativeLibraryLoadException : NativeDependencyException
    {
        public NativeLibraryLoadException(string message) : base(message)
        {
        }
        public NativeLibraryLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
