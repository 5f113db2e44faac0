using System;

namespace Obbenix.Modules.Api.Exceptions;

/// <summary>
/// Configuration exception.
/// </summary>
public class ConfigurationException : HostException
{
    /// <summary>
    /// Configuration exception constructor.
    /// </summary>
    /// <param name="message">Exception message</param>
    public ConfigurationException(string message) : base(message)
    {
    }
}
