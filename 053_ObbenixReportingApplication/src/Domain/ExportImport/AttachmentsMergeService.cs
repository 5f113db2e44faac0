/*
 * Merges imported attachments into an existing set and returns the result as a delta of new
 * attachments, new bodies and updated attachments. Merge builds a one-shot instance that holds
 * lists of the existing data, runs Apply for each importing item in order, and then hands the
 * three accumulating lists to AttachmentImportDelta. Apply matches by attachment Id. A miss
 * creates an attachment and its body. A hit mutates the existing attachment object and reuses a
 * body with that attachment Id when one exists.
 */
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport;

public class AttachmentsMergeService
{
    /// <summary>
    /// These are lookup lists only and are never added to, so an Id created earlier in the same
    /// merge is not matched by a later importing item with that Id.
    /// </summary>
    private readonly List<Attachment> _existingAttachments;
    private readonly List<AttachmentBody> _existingBodies;

    private readonly List<Attachment> _newAttachments = [];
    private readonly List<AttachmentBody> _newBodies = [];
    private readonly List<Attachment> _updatedAttachments = [];

    /// <summary>
    /// The constructor is private, so instances exist only inside Merge, and ToList enumerates each
    /// input once up front.
    /// </summary>
    private AttachmentsMergeService(IEnumerable<Attachment> existingAttachments, IEnumerable<AttachmentBody> existingBodies)
    {
        _existingAttachments = existingAttachments.ToList();
        _existingBodies = existingBodies.ToList();
    }

    public static AttachmentImportDelta Merge(
        IEnumerable<Attachment> existingAttachments,
        IEnumerable<AttachmentBody> existingBodies,
        IEnumerable<ImportingAttachment> importingAttachments)
    {
        var service = new AttachmentsMergeService(existingAttachments, existingBodies);

        foreach (var importing in importingAttachments)
            service.Apply(importing);

        return new AttachmentImportDelta(service._newAttachments, service._newBodies, service._updatedAttachments);
    }

    private void Apply(ImportingAttachment importing)
    {
        Attachment? existing = _existingAttachments.FirstOrDefault(x => x.Id == importing.Id);
        if (existing is null)
            CreateAttachment(importing);
        else
            UpdateAttachment(existing, importing);
    }

    private void CreateAttachment(ImportingAttachment importing)
    {
        var attachment = Attachment.Create(importing.Id.Value,
            importing.Title,
            importing.SubTitle,
            importing.Description,
            importing.Category,
            importing.TemplateId);

        attachment.UpdateFileName(importing.FileName);

        var body = AttachmentBody.Create(importing.Id.Value, importing.Body);
        attachment.AssignBodyData(body, importing.Body);

        _newAttachments.Add(attachment);
        _newBodies.Add(body);
    }

    private void UpdateAttachment(Attachment attachment, ImportingAttachment importing)
    {
        attachment.UpdateTextSettings(importing.Title, importing.SubTitle, importing.Description);
        attachment.UpdateCategory(importing.Category);
        attachment.UpdateTemplate(importing.TemplateId);
        attachment.UpdateFileName(importing.FileName);

        // The body is looked up by the importing Id, which equals the attachment's Id because
        // Apply matched them.
        AttachmentBody? existingBody = _existingBodies.FirstOrDefault(b => b.AttachmentId == importing.Id);
        if (existingBody != null)
        {
            attachment.AssignBodyData(existingBody, importing.Body);
        }
        else
        {
            var newBody = AttachmentBody.Create(importing.Id.Value, importing.Body);
            attachment.AssignBodyData(newBody, importing.Body);
            // Only a newly created body is reported; an existing body is passed to AssignBodyData
            // but is not listed in the delta.
            _newBodies.Add(newBody);
        }

        _updatedAttachments.Add(attachment);
    }
}
