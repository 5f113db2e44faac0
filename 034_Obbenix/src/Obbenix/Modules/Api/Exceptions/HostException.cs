using System;

namespace Obbenix.Modules.Api.Exceptions;

/// <summary>
/// Host exception.
/// </summary>
public class HostException : Exception
{
    /// <summary>
    /// Host exception constructor.
    /// </summary>
    /// <param name="message">Exception message</param>
    public HostException(string message) : base(message)
    {
    }
}
