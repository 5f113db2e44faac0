/*
 * Message with a sender id, passed on to BaseMessage, plus a report id.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants;

public record CockpitTenantAssignedMessage(Guid SenderId, Guid ReportId) : BaseMessage(SenderId);
