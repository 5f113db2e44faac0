/*
 * Record that passes the sender and deleted entity Guids to the generic DeleteMessage base.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record AttachmentDeletedMessage(Guid SenderId, Guid EntityId) : DeleteMessage<Guid>(SenderId, EntityId);
