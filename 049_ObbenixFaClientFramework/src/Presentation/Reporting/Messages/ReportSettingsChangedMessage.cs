/*
 * Carries a sender id and an entity id, passing the sender id on to the base message.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record ReportSettingsChangedMessage(Guid SenderId, Guid EntityId)
    : BaseMessage(SenderId);
