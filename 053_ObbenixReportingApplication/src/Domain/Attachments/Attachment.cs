/*
 * Attachment entity holding JSON text settings, a category, a file name and an optional template
 * id, with its binary content kept in a separate AttachmentBody. Create starts an attachment as
 * empty. AssignBodyData writes data into the matching body and marks the attachment non-empty.
 * Text changes and deletion add entries to DomainEvents; the setters for template, category and
 * file name add none.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Attachments.Events;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Attachments;

public class Attachment : AuditableEntity, IHasDomainEvent
{
    public string Title { get; private set; } = string.Empty;
    public string SubTitle { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;
    public string Category { get; private set; } = string.Empty;
    /// <summary>
    /// Starts true and is cleared only by AssignBodyData; Clone copies it as is.
    /// </summary>
    public bool IsEmpty { get; private set; } = true;
    public List<DomainEvent> DomainEvents { get; private set; } = [];

    protected Attachment() { }

    public AttachmentId? Id { get; private set; }
    public string? FileName { get; private set; }
    public Guid? TemplateId { get; private set; }

    /// <summary>
    /// The string arguments are stored as given, so passing null replaces the empty-string defaults
    /// with null.
    /// </summary>
    public static Attachment Create(Guid id, string titleJson, string subTitleJson, string descriptionJson, string categoryJson, Guid? templateId = null)
    {
        return new Attachment
        {
            Id = AttachmentId.Of(id),
            Title = titleJson,
            SubTitle = subTitleJson,
            Description = descriptionJson,
            Category = categoryJson,
            FileName = null,
            TemplateId = templateId,
            IsEmpty = true,
        };
    }

    public void UpdateTextSettings(string titleJson, string subTitleJson, string descriptionJson)
    {
        Title = titleJson;
        SubTitle = subTitleJson;
        Description = descriptionJson;
        // Id! assumes Id was set, as Create does; the event carries the new values.
        DomainEvents.Add(new AttachmentTextSettingsChangedDomainEvent(Id!, titleJson, subTitleJson, descriptionJson));
    }

    public void UpdateTemplate(Guid? templateId)
    {
        TemplateId = templateId;
    }

    public void UpdateCategory(string category)
    {
        Category = category;
    }

    public void UpdateFileName(string fileName)
    {
        FileName = fileName;
    }

    public void AssignBodyData(AttachmentBody body, byte[] data)
    {
        if (body is null) throw new ArgumentNullException(nameof(body));
        // Rejects a body whose AttachmentId differs from this Id, so data is never written into
        // another attachment's body.
        if (body.AttachmentId != Id) throw new InvalidOperationException("AttachmentBody does not belong to this Attachment");
        body.UpdateData(data);
        IsEmpty = false;
    }

    /// <summary>
    /// Copies all settings under a fresh AttachmentId, and a null newTitle keeps the current title.
    /// Body bytes are not copied here; AttachmentBody.CloneTo with the new Id does that. The clone
    /// starts with an empty DomainEvents list.
    /// </summary>
    public Attachment Clone(string newTitle)
    {
        return new Attachment
        {
            Id = AttachmentId.Of(Guid.NewGuid()),
            Title = newTitle ?? Title,
            SubTitle = SubTitle,
            Description = Description,
            Category = Category,
            FileName = FileName,
            TemplateId = TemplateId,
            IsEmpty = IsEmpty
        };
    }

    public void Delete()
    {
        // Only records the deletion event; no field of the attachment changes.
        DomainEvents.Add(new AttachmentDeletedDomainEvent(Id!));
    }
}
