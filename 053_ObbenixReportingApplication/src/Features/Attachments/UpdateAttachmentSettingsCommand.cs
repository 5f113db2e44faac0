/*
 * Defines a permission-gated command that changes an attachment's title, subtitle, description and
 * category, along with its validator and handler. The handler loads the attachment by id and
 * throws NotFoundException if it is absent. Each localized DTO is turned into a LocalizedString,
 * serialized, and handed to the entity's update methods. Changes are applied to the loaded entity
 * instance, and the handler returns Unit.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using FluentValidation;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// Callers must hold the named permission, and TenantId is carried along with the attachment and
/// text values.
/// </summary>
[RequirePermission("reporting.attachments.properties")]
public record ChangeAttachmentSettingsCommand(Guid TenantId, Guid AttachmentId, LocalizedStringDto Title, LocalizedStringDto SubTitle, LocalizedStringDto Description, LocalizedStringDto Category) : CommandBase<Unit>;

/// <summary>
/// Title, SubTitle and Description must be non-empty, but Category has no rule of its own.
/// </summary>
public sealed class RenameReportJobValidator : AbstractValidator<ChangeAttachmentSettingsCommand>
{
    public RenameReportJobValidator()
    {
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage("AttachmentId is required");

        RuleFor(x => x.Title)
            .NotEmpty()
            .WithMessage("Title is required");
        
        RuleFor(x => x.SubTitle)
            .NotEmpty()
            .WithMessage("SubTitle is required");
        
        RuleFor(x => x.Description)
            .NotEmpty()
            .WithMessage("Description is required");
    }
}

internal sealed class ChangeAttachmentSettingsCommandHandler : IRequestHandler<ChangeAttachmentSettingsCommand, Unit>
{
    private ReportingDbContext _context;

    public ChangeAttachmentSettingsCommandHandler(ReportingDbContext context)
    {
        _context = context;
    }
    
    public async Task<Unit> Handle(ChangeAttachmentSettingsCommand request, CancellationToken cancellationToken)
    {
        // SingleOrDefaultAsync returns null when no row matches, and that case is handled below.
        // It throws if more than one attachment has the id.
        var attachment = await _context.Attachments.SingleOrDefaultAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken: cancellationToken);
        
        if (attachment == null)
        {
            throw new NotFoundException($"Can't find attachment with id {request.AttachmentId}");
        }
        
        // Every value passes through LocalizedString.Of and then the serializer, so the entity
        // receives serialized text. The three text fields are updated in one call.
        attachment.UpdateTextSettings(
            LocalizedStringSerializer.Serialize(LocalizedString.Of(request.Title)),
            LocalizedStringSerializer.Serialize(LocalizedString.Of(request.SubTitle)),
            LocalizedStringSerializer.Serialize(LocalizedString.Of(request.Description)));
        // The category is set in a separate entity call, using the same serialization path as the
        // text fields.
        attachment.UpdateCategory(LocalizedStringSerializer.Serialize(LocalizedString.Of(request.Category)));

        return Unit.Value;
    }
}
