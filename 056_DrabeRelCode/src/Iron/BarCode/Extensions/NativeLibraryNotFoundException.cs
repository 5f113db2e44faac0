/*
 * Message-only subtype of NativeDependencyException, with an optional inner exception and no state
 * of its own.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class NativeLibraryNotFoundException : NativeDependencyException
    {
        public NativeLibraryNotFoundException(string message) : base(message)
        {
        }
        public NativeLibraryNotFoundException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
