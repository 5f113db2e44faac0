using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when something fails during an DrabeRelcode request.
/// </summary>
internal class BarcodeRequestException : Exception
{
    /// <summary>
    /// This is the base for most exceptions here. BarcodeException, BarcodeGeneralException and
    /// ImageInputException bypass it.
    /// </summary>
    public BarcodeRequestException()
    {
    }

    public BarcodeRequestException(string? message) : base(message)
    {
    }

    public BarcodeRequestException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
}
