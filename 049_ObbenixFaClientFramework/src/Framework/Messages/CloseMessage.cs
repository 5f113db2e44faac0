/*
 * A close message that adds an optional id and an ok flag to the base message.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.Messages;

public record CloseMessage(Guid SenderId) : BaseMessage(SenderId)
{
    public string? Id { get; set; }
    public bool Ok { get; set; }
}
