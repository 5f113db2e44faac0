/*
 * Defines an internal, sealed exception that carries an optional message and is tagged with a
 * fixed COM GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions;

[Guid("ebc25cf6-9120-4283-b972-0e5520d0000E")]
internal sealed class BarcodeException : Exception
{
    public BarcodeException()
    {
    }

    public BarcodeException(string message) : base(message)
    {
    }
}
