/*
 * Imports exported attachments into the reporting database. It loads all stored attachments and
 * their bodies, turns each incoming DTO into an ImportingAttachment with serialized localized
 * texts and an unzipped-when-possible body, and passes both sides to
 * AttachmentsMergeService.Merge. New attachments and bodies from the returned delta are added to
 * the context, but SaveChangesAsync is not called here.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.ExportImport;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.ExportImport.Services;

internal static class AttachmentImportService
{
    public static async Task<IReadOnlyList<Guid>> ImportAttachments(AttachmentsDataDto data,
        ReportingDbContext context,
        CancellationToken cancellationToken)
    {
        var existingAttachments = await context.Attachments.ToListAsync(cancellationToken);

        var attachmentIds = existingAttachments.Select(x => x.Id).ToList();

        // Only bodies whose AttachmentId belongs to an attachment just loaded are fetched.
        var existingAttachmentBodies = await context.AttachmentBodies.Where(b => attachmentIds.Contains(b.AttachmentId))
            .ToListAsync(cancellationToken);

        var incomingAttachments = data.Attachments.Select(dto => new ImportingAttachment(
            AttachmentId.Of(dto.Id),
            title: LocalizedStringSerializer.Serialize(LocalizedString.Of(dto.Title)),
            subTitle: LocalizedStringSerializer.Serialize(LocalizedString.Of(dto.SubTitle)),
            description: LocalizedStringSerializer.Serialize(LocalizedString.Of(dto.Description)),
            category: LocalizedStringSerializer.Serialize(dto.Category is null
                ? LocalizedString.Empty
                : LocalizedString.Of(dto.Category)),
            dto.TemplateId,
            dto.FileName,
            UnzipBodyOrRaw(dto.Body))).ToList();

        var delta = AttachmentsMergeService.Merge(
            existingAttachments,
            existingAttachmentBodies,
            incomingAttachments);

        await context.Attachments.AddRangeAsync(delta.NewAttachments, cancellationToken);

        await context.AttachmentBodies.AddRangeAsync(delta.NewAttachmentBodies, cancellationToken);

        // New ids come first, then updated ones; attachments the merge reports in neither list are
        // left out of the result.
        return delta.NewAttachments.Select(x => x.Id.Value)
            .Concat(delta.UpdatedAttachments.Select(x => x.Id.Value))
            .ToList();
    }

    /// <summary>
    /// A body that is not a valid archive makes Unzip throw InvalidDataException, and the original
    /// bytes are kept, so zipped and raw bodies both import; other exceptions propagate.
    /// </summary>
    private static byte[] UnzipBodyOrRaw(byte[] body)
    {
        try
        {
            return Fa.BuildingBlocks.Application.Helpers.ByteZipArchive.Unzip(body);
        }
        catch (InvalidDataException)
        {
            return body;
        }
    }
}
