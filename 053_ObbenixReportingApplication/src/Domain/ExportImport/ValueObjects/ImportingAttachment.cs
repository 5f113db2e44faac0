/*
 * Holds one attachment as read from an import, with its metadata, optional template id, file name
 * and raw file content, as an immutable value object.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

public class ImportingAttachment : ValueObject
{
    public ImportingAttachment(AttachmentId id, string title, string? subTitle, string? description, string category,
        Guid? templateId,
                string fileName, byte[] body)
    {
        Id = id;
        Title = title;
        SubTitle = subTitle;
        Description = description;
        Category = category;
        TemplateId = templateId;
        FileName = fileName;
        Body = body;
    }

    public AttachmentId Id { get; }
    public string Title { get; }
    public string? SubTitle { get; }
    public string? Description { get; }
    public string Category { get; }
    public Guid? TemplateId { get; }
    public string FileName { get; }
    /// <summary>
    /// The array is stored as given, not copied, so later changes by the caller show through.
    /// </summary>
    public byte[] Body { get; }

}
