using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when a BarcodeWriter value that must be greater than zero is not.
/// </summary>
internal class BarcodeWriterValueException : BarcodeRequestException
{
    /// <summary>
    /// This takes the value's name, not a message: "Width" gives "BarcodeWriter Width must be
    /// greater than zero."
    /// </summary>
    public BarcodeWriterValueException(string valueName) : base($"BarcodeWriter {valueName} must be greater than zero.")
    {
    }

    public BarcodeWriterValueException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
