using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when validation of a BarcodeWriterOptions has failed.
/// </summary>
internal class InvalidBarcodeWriterOptionsException : BarcodeRequestException
{
    /// <summary>
    /// This is a BarcodeRequestException, so request-level catch blocks also catch writer option
    /// failures.
    /// </summary>
    public InvalidBarcodeWriterOptionsException(string message) : base(message)
    {
    }

    public InvalidBarcodeWriterOptionsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
