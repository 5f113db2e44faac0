/*
 * Holds the display data for one attachment as a record. Most properties are init-only, but
 * FileName, TemplateId and AutoRefresh can be reassigned after construction. Because it is a
 * record, two instances are equal when every property value matches.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

public record AttachmentItemViewModel
{
    public Guid Id { get; init; } = Guid.Empty;

    public string Title { get; init; } = String.Empty;

    public string SubTitle { get; init; } = String.Empty;

    public string Description { get; init; } = String.Empty;

    public CategoryItem Category { get; init; } = CategoryItem.Empty;

    public string FileName { get; set; }

    public Guid TemplateId { get; set; } = Guid.Empty;

    public long Size { get; init; } = 0L;

    public DateTimeOffset UploadedAt { get; init; } = DateTimeOffset.MinValue;

    public string UploadedBy { get; init; } = String.Empty;

    public bool IsFavorite { get; init; } = false;

    public bool HasBody { get; init; } = false;

    public bool AutoRefresh { get; set; } = true;

    /// <summary>
    /// The parameterless form lets object initializers set the init-only properties. Any property
    /// left unset keeps its default: Guid.Empty, an empty string, CategoryItem.Empty, zero or
    /// DateTimeOffset.MinValue.
    /// </summary>
    public AttachmentItemViewModel()
    {
    }

    /// <summary>
    /// The parameters put templateId before fileName, which differs from the property order, so
    /// positional callers must follow this order. autoRefresh defaults to true, the same as the
    /// property.
    /// </summary>
    public AttachmentItemViewModel(Guid id,
                                   String title,
                                   String subTitle,
                                   String description,
                                   CategoryItem category,
                                   Guid templateId,
                                   String fileName,
                                   Int64 size,
                                   DateTimeOffset uploadedAt,
                                   String uploadedBy,
                                   Boolean isFavorite,
                                   Boolean hasBody,
                                   Boolean autoRefresh = true)
    {
        Id = id;
        Title = title;
        SubTitle = subTitle;
        Description = description;
        FileName = fileName;
        TemplateId = templateId;
        Size = size;
        UploadedAt = uploadedAt;
        UploadedBy = uploadedBy;
        Category = category;
        IsFavorite = isFavorite;
        HasBody = hasBody;
        AutoRefresh = autoRefresh;
    }
}
