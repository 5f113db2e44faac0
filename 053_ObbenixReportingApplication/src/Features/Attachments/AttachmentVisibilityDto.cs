/*
 * Query result pairing an attachment id with the tenants it is visible to.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

public record AttachmentVisibilityDto(Guid? AttachmentId, List<Guid> VisibleForTenantList);
