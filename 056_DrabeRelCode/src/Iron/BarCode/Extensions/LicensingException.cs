using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when validation of DrabeRelCode's License has failed.
/// </summary>
internal class LicensingException : BarcodeRequestException
{
    /// <summary>
    /// BarcodeRequestException handlers also catch licensing failures, since this derives from it.
    /// </summary>
    public LicensingException(string message) : base(message)
    {
    }

    public LicensingException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
