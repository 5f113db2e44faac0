/*
 * The single-argument form takes a library name and builds the message by placing it between two
 * fixed text pieces; the two-argument form passes a ready message through.
 */
using System;
using Iron.BarCode.Extensions;
namespace Iron.BarCode.Extensions
{
    internal class NativeLibraryMissingException : NativeDependencyException
    {
        public NativeLibraryMissingException(string libraryName) : base(string.Concat(orrbkm.jcomod(45856), libraryName, orrbkm.jcomod(45879)))
        {
        }
        public NativeLibraryMissingException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
