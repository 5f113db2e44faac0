/*
 * Message carrying a sender id, plus an Id that stays settable after construction.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.Messages
{
    public record RefreshMessage(Guid SenderId) : BaseMessage(SenderId)
    {
        public string Id { get; set; }
    }
}
