using System;

namespace Iron.BarCode.Extensions;
#nullable enable

/// <summary>
/// Exception is raised when a Renderer Options value validation fails.
/// </summary>
internal class RendererOptionsException : BarcodeRequestException
{
    /// <summary>
    /// Both constructors require a message, and there is no parameterless form.
    /// </summary>
    public RendererOptionsException(string message) : base(message)
    {
    }

    public RendererOptionsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
