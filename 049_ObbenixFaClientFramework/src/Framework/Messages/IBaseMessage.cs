namespace Obbenix.Fa.Client.Framework.Framework.Messages;

/// <summary>
/// Represents a message.
/// </summary>
public interface IBaseMessage
{
    /// <summary>
    /// Returns the sender id.
    /// </summary>
    Guid SenderId { get; }

    /// <summary>
    /// Defines the message contract.
    /// </summary>
    string MessageContract { get; set; }
}
