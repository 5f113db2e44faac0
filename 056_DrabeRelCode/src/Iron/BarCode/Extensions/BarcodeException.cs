using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when an invalid operation involving either Barcodes or Barcode reading was detected.
/// </summary>
internal class BarcodeException : Exception
{
    /// <summary>
    /// This derives from Exception directly, so BarcodeRequestException handlers do not catch it.
    /// </summary>
    public BarcodeException()
    {
    }

    public BarcodeException(string? message) : base(message)
    {
    }

    public BarcodeException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
}
