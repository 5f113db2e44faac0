/*
 * Record whose only value, the sender Guid, goes to BaseMessage; it carries no other data.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record FavoritesChangedMessage(Guid SenderId) : BaseMessage(SenderId);
