using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

/// <summary>
/// Published after report tenant visibility is saved; SenderId lets the sender ignore its own
/// message.
/// </summary>
public record ReportTenantAssignedMessage(Guid SenderId, Guid ReportId) : BaseMessage(SenderId);
