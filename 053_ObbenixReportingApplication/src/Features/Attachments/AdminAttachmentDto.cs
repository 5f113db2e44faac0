/*
 * Read model pairing an attachment's id, title and category with its assigned tenant count.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

public record AdminAttachmentDto(Guid Id, string Title, string Category, int AssignedTenantCount);
