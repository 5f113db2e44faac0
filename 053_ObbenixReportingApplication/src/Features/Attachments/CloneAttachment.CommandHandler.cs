/*
 * Handles the clone request by loading the source attachment by id and building a new title from
 * its stored language values plus the localized copy text. It then clones the entity under that
 * title, adds it to the context and schedules visibility for the requesting tenant. If the source
 * has a stored body, that body is copied as well. The returned DTO holds texts localized for the
 * caller.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class CloneAttachmentCommandHandler : IRequestHandler<CloneAttachmentCommand, AttachmentDto>
{
    private readonly ReportingDbContext _context;
    private readonly ILocalizationService _localizationService;
    private readonly IAttachmentVisibilityEventScheduler _visibilityScheduler;
    /// <summary>
    /// This is a resource key, not literal text; it resolves through the Localization resource
    /// manager to the suffix for copied titles.
    /// </summary>
    private const string Copy = "_Copy";

    public CloneAttachmentCommandHandler(
        ReportingDbContext context,
        ILocalizationService localizationService,
        IAttachmentVisibilityEventScheduler visibilityScheduler)
    {
        _localizationService = localizationService;
        _visibilityScheduler = visibilityScheduler;
        _context = context;
    }

    public async Task<AttachmentDto> Handle(CloneAttachmentCommand request, CancellationToken cancellationToken)
    {
        var attachmentId = AttachmentId.Of(request.AttachmentId);

        // A missing source throws NotFoundException before anything is added or scheduled.
        var attachment = await _context.Attachments.FirstOrDefaultAsync(x => x.Id == attachmentId, cancellationToken)
                         ?? throw new NotFoundException($"Attachment '{request.AttachmentId}' not found.");

        // The stored title is serialized, so it is deserialized and rebuilt from its four language
        // values. It is then combined with the copy text by the LocalizedString + operator and
        // serialized again for Clone.
        var copyLocalizedString = LocalizedStringExtention.GetLocalizedStringFromResource(Copy, Localization.ResourceManager);
        var attachmentTitle = LocalizedStringSerializer.Deserialize(attachment.Title);
        var localizedAttachmentToCreateTitle =
            LocalizedStringSerializer.Serialize(new LocalizedString(attachmentTitle.DeValue, attachmentTitle.EnValue,
                attachmentTitle.FrValue, attachmentTitle.ItValue) + copyLocalizedString);

        var newAttachment = attachment.Clone(localizedAttachmentToCreateTitle);

        await _context.Attachments.AddAsync(newAttachment, cancellationToken);
        
        // Visibility is scheduled only for the request's tenant, using the id that Clone gave the
        // new attachment.
        _visibilityScheduler.ScheduleAssignment(
            newAttachment.Id!.Value, 
            new[] { request.TenantId }, 
            newAttachment.Title, 
            newAttachment.SubTitle, 
            newAttachment.Description
        );
        

        // The body is found by the source attachment's id, so a source without a body gives a
        // clone without one.
        var body = await _context.AttachmentBodies.FirstOrDefaultAsync(x => x.AttachmentId == attachment.Id,
            cancellationToken);

        if (body != null)
        {
            var clonedBody = body.CloneTo(newAttachment.Id!);
            await _context.AttachmentBodies.AddAsync(clonedBody, cancellationToken);
        }

        // The two boolean literals are the same for every clone.
        return new AttachmentDto(
            newAttachment.Id!.Value,
            _localizationService.Localize(newAttachment.Title.Deserialize()),
            _localizationService.Localize(newAttachment.SubTitle.Deserialize()),
            _localizationService.Localize(newAttachment.Description.Deserialize()),
            _localizationService.Localize(newAttachment.Category.Deserialize()),
            newAttachment.TemplateId,
            newAttachment.IsEmpty,
            false,
            true,
            newAttachment.FileName
        );
    }
}
