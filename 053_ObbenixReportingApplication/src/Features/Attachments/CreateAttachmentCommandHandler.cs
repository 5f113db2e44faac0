/*
 * Creates an attachment from a CreateAttachmentCommand and returns it as an AttachmentDto. The
 * handler first rejects an id that already exists. It then turns each localized field into a
 * serialized string and builds the entity from those strings. It adds the entity to the context
 * and schedules a visibility assignment for the requesting tenant. The response is read back from
 * the entity's stored strings and localized by localizationService.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class CreateAttachmentCommandHandler(
    ReportingDbContext context,
    IAttachmentVisibilityEventScheduler visibilityScheduler,
    ILocalizationService localizationService
) : IRequestHandler<CreateAttachmentCommand, AttachmentDto>
{
    /// <summary>
    /// Resource key for the default title, resolved through the Localization resource manager.
    /// </summary>
    private const string NewAttachmentText = "New_attachment";

    public async Task<AttachmentDto> Handle(CreateAttachmentCommand request, CancellationToken cancellationToken)
    {
        var attachmentId = request.AttachmentId;

        // Duplicate check: a match on the wrapped id raises ConflictException, so an existing
        // attachment is never overwritten.
        var attachment = await context.Attachments
            .FirstOrDefaultAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken);

        if (attachment != null)
        {
            throw new ConflictException($"Attachment {request.AttachmentId} already exists");
        }

        // The title is serialized once and the same string goes to the entity and to the
        // scheduler, so both hold identical text.
        var title = GetNewTitle(request.Title);
        var serializedTitle = LocalizedStringSerializer.Serialize(title);
        var serializedSubTitle = LocalizedStringSerializer.Serialize(LocalizedString.Of(request.SubTitle));
        var serializedDescription = LocalizedStringSerializer.Serialize(LocalizedString.Of(request.Description));
        // A null Category is stored as LocalizedString.Empty rather than passed to
        // LocalizedString.Of.
        var serializedCategory = LocalizedStringSerializer.Serialize(request.Category == null
            ? LocalizedString.Empty
            : LocalizedString.Of(request.Category));

        attachment = Attachment.Create(
            attachmentId,
            serializedTitle,
            serializedSubTitle,
            serializedDescription,
            serializedCategory,
            request.TemplateId);

        // Stages the new entity in the context's change tracker; the handler itself does not call
        // SaveChanges.
        await context.Attachments.AddAsync(attachment, cancellationToken);

        // Only the requesting tenant is passed, as a one-element collection; the category is not
        // part of the scheduled data.
        visibilityScheduler.ScheduleAssignment(
            attachmentId,
            [request.TenantId],
            serializedTitle,
            serializedSubTitle,
            serializedDescription);

        // Each text field is deserialized back from the entity and localized, so the response
        // reflects what was stored.
        return new AttachmentDto(
            attachment.Id.Value,
            localizationService.Localize(LocalizedStringSerializer.Deserialize(attachment.Title)),
            localizationService.Localize(LocalizedStringSerializer.Deserialize(attachment.SubTitle)),
            localizationService.Localize(LocalizedStringSerializer.Deserialize(attachment.Description)),
            localizationService.Localize(LocalizedStringSerializer.Deserialize(attachment.Category)),
            attachment.TemplateId,
            attachment.IsEmpty,
            false,
            true,
            attachment.FileName);
    }

    /// <summary>
    /// A null title or one equal to LocalizedStringDto.Empty falls back to the "New_attachment"
    /// resource text; any other value is converted with LocalizedString.Of.
    /// </summary>
    private static LocalizedString GetNewTitle(LocalizedStringDto? title)
    {
        return title is not null && title != LocalizedStringDto.Empty
            ? LocalizedString.Of(title)
            : NewAttachmentText.GetLocalizedStringFromResource(Localization.ResourceManager);
    }
}
