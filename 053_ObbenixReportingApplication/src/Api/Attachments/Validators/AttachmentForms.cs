using Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;

namespace Obbenix.Reporting.Application.Api.Attachments.Validators;

/// <summary>
/// The form data of a new attachment; the template is named by its id.
/// </summary>
public class AttachmentCreateForm
{
    public string? Title { get; set; }
    public string? SubTitle { get; set; }
    public string? Description { get; set; }
    public CategoryDto? AttachmentCategory { get; set; }
    public TemplateDto? AttachmentTemplate { get; set; }
}

/// <summary>
/// The form data that replaces an attachment's texts, category and template.
/// </summary>
public class AttachmentModifyForm : AttachmentCreateForm;
