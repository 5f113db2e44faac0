/*
 * A message record holding a sender id and a settable contract string.
 */
using System;

#pragma warning disable IDE1006 // Naming Styles

namespace Obbenix.Fa.Client.Framework.Framework.Messages;

public record BaseMessage(Guid SenderId) : IBaseMessage
{
    public string MessageContract { get; set; }
}
