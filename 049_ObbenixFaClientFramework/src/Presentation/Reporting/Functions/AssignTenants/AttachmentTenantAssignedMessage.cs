using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

/// <summary>
/// Published after attachment tenant visibility is saved; SenderId lets the sender ignore its own
/// message.
/// </summary>
public record AttachmentTenantAssignedMessage(Guid SenderId, Guid AttachmentId) : BaseMessage(SenderId);
