using System.Security.Cryptography;
using System.Text;
using Obbenix.Fa.BuildingBlocks.Application.Services.Attachments;
using Obbenix.Reporting.Application.Api.Attachments.Validators;
using Obbenix.Reporting.Application.Features.AttachmentCategories;
using ModuleAttachmentDto = Obbenix.Reporting.Application.Features.Attachments.AttachmentDto;

namespace Obbenix.Reporting.Application.Services.Mapper;

/// <summary>
/// Maps between the attachments API and the module's attachment features. The module keeps a
/// category as its localized name only, so the API's category id is derived from that name.
/// </summary>
internal static class AttachmentMapper
{
    public static AttachmentDto ToDto(ModuleAttachmentDto attachment) => new()
    {
        Id = attachment.Id,
        Title = attachment.Title,
        SubTitle = attachment.SubTitle,
        Description = attachment.Description,
        Category = new CategoryDto { Id = CategoryId(attachment.Category), Name = attachment.Category },
        TemplateId = attachment.TemplateId
    };

    public static AttachmentFilterItemDto ToFilterItem(AttachmentCategoryInfoDto category) =>
        new() { Id = CategoryId(category.Name), Name = category.Name };

    /// <summary>
    /// The same name gives the same id; no name gives Guid.Empty.
    /// </summary>
    public static Guid CategoryId(string? name) =>
        string.IsNullOrEmpty(name) ? Guid.Empty : new Guid(MD5.HashData(Encoding.UTF8.GetBytes(name)));

    /// <summary>
    /// A plain text of the form stands for all languages; a missing one stays null.
    /// </summary>
    public static LocalizedStringDto? Text(string? value) => value is null ? null : LocalizedStringDto.FromString(value);

    public static LocalizedStringDto? Category(AttachmentCreateForm form) => Text(form.AttachmentCategory?.Name);
}
