/*
 * Common base for native dependency failures. ArchiveExtractor wraps extraction errors in it, and
 * the native library and unsupported platform exceptions derive from it, so one catch covers them
 * all.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class NativeDependencyException : System.Exception
    {
        public NativeDependencyException()
        {
        }
        public NativeDependencyException(string message) : base(message)
        {
        }
        public NativeDependencyException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
