/*
 * Request body carrying the tenant ids an attachment should be made visible for.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

public record AttachmentTenantsDto(Guid[] TenantIds);
