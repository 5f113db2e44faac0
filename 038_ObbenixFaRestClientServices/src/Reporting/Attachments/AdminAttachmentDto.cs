/*
 * Immutable summary of one attachment: its id, plain-text title and category, and an
 * assigned-tenant count.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

public record AdminAttachmentDto(
    Guid Id,
    string Title,
    string Category,
    int AssignedTenantCount);
