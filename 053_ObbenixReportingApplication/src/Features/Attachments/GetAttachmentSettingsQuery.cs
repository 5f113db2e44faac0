using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// Retrieves the properties of a specific attachment. Requires *reporting.attachments.properties* permission.
/// </summary>
/// <param name="AttachmentId">The unique identifier of the attachment.</param>
[RequirePermission("reporting.attachments.properties")]
public record GetAttachmentSettingsQuery(
    Guid AttachmentId)
    : QueryBase<AttachmentSettingsDto>;
