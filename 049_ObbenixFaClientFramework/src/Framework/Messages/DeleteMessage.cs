/*
 * Abstract generic message carrying a sender id and the entity's id.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Framework.Messages
{
    public abstract record DeleteMessage<T>(Guid SenderId, T EntityId) : BaseMessage(SenderId);
}
