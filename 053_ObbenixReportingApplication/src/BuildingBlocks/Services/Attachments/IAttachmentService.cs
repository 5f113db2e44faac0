using Obbenix.Reporting.Application.Api.Attachments.Filters;
using Obbenix.Reporting.Application.Api.Attachments.Validators;

namespace Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;

/// <summary>
/// The attachments behind the REST API in Api/Attachments (route api/reporting/attachments).
/// </summary>
public interface IAttachmentService
{
    Task<List<AttachmentDto>> GetAttachmentsListAsync(AttachmentQuery query, CancellationToken cancellationToken);

    Task<AttachmentDto> CreateAttachmentAsync(AttachmentCreateForm form, string accessToken, CancellationToken cancellationToken);

    Task<AttachmentDto> ModifyAttachmentAsync(Guid attachmentId, AttachmentModifyForm form, string accessToken, CancellationToken cancellationToken);

    Task<bool> RemoveAttachmentAsync(Guid attachmentId, CancellationToken cancellationToken);

    Task<List<AttachmentFilterItemDto>> GetAttachmentFilterItemsAsync(CancellationToken cancellationToken);
}

/// <summary>
/// One attachment as the API returns it; Category is never null.
/// </summary>
public class AttachmentDto
{
    public Guid Id { get; set; }
    public string? Title { get; set; }
    public string? SubTitle { get; set; }
    public string? Description { get; set; }
    public CategoryDto Category { get; set; } = new();
    public Guid? TemplateId { get; set; }
}

public class CategoryDto
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
}

public class TemplateDto
{
    public Guid Id { get; set; }
    public string? Body { get; set; }
    public string? Description { get; set; }
}

/// <summary>
/// A category the attachment list can be filtered by (AttachmentQuery.AttachmentCategoryId).
/// </summary>
public class AttachmentFilterItemDto
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
}
