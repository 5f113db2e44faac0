using System;

namespace IxtaVik.Shared.Types.ClientCommands;

// IPC command request sent from the Main Server to the Client
public class DeviceCodeRequest(string url, string code, DateTimeOffset expiresOn)
{
    public string Url { get; } = url;
    public string Code { get; } = code;
    public DateTimeOffset ExpiresOn { get; } = expiresOn;
}

// IPC command response sent from the Client to Main Server
public class DeviceCodeResponse(bool isCancelled)
{
    public bool IsCancelled { get; } = isCancelled;
}

// IPC command request sent from the Main Server to the Client to close Device Code flow after it was completed in Edge browser
public class DeviceCodeCompletedRequest(bool success)
{
    public bool Success { get; } = success;
}

// IPC command response sent from the Client to Main Server. No Response required
public class DeviceCodeCompletedRespone
{
}

// IPC command request sent from the Main Server to the Client
public class InteractiveRequest(string clientId, string tenantId, string[] scopes, int timeout)
{
    public string ClientId { get; } = clientId;
    public string TenantId { get; } = tenantId;
    public string[] Scopes { get; } = scopes;
    /// <summary>
    /// Wait limit for the interactive sign-in on the client; the unit is set by the code that sends
    /// it.
    /// </summary>
    public int Timeout { get; } = timeout;
}

// IPC command response sent from the Client to Main Server
public class InteractiveResponse(byte[] accessToken, bool isCancelled)
{
    public bool IsCancelled { get; } = isCancelled;
    /// <summary>
    /// Null or empty when the user cancelled.
    /// </summary>
    public byte[] AccessToken { get; } = accessToken;
}
