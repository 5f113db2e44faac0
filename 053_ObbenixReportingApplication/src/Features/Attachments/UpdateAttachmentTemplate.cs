/*
 * Changes which template an attachment uses: the command carries the tenant, attachment and
 * optional template ids, the validator requires a non-empty attachment id, and the handler loads
 * the attachment and passes the template id to its UpdateTemplate method.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record UpdateAttachmentTemplateDto(Guid? TemplateId);

public record UpdateAttachmentTemplateCommand(Guid TenantId, Guid AttachmentId, Guid? TemplateId) : CommandBase<Unit>;

internal sealed class UpdateAttachmentTemplateCommandHandler : IRequestHandler<UpdateAttachmentTemplateCommand, Unit>
{
    private readonly ReportingDbContext _context;

    public UpdateAttachmentTemplateCommandHandler(ReportingDbContext context)
    {
        _context = context;
    }

    public async Task<Unit> Handle(UpdateAttachmentTemplateCommand request, CancellationToken cancellationToken)
    {
        // The raw Guid is wrapped with AttachmentId.Of so it compares against the entity's typed
        // key.
        var attachment = await _context.Attachments.FirstOrDefaultAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken);

        if (attachment is null)
        {
            throw new InvalidOperationException("Attachment not found");
        }

        // A null TemplateId is passed through unchanged; how it is treated is decided inside
        // UpdateTemplate.
        attachment.UpdateTemplate(request.TemplateId);

        return Unit.Value;
    }
}

public sealed class UpdateAttachmentTemplateCommandValidator : AbstractValidator<UpdateAttachmentTemplateCommand>
{
    public UpdateAttachmentTemplateCommandValidator(IStringLocalizer<UpdateAttachmentTemplateCommandValidator> localizer)
    {
        // NotEmpty rejects Guid.Empty; TemplateId has no rule, so null or any Guid passes.
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(x => localizer["AttachmentId is required"]);
    }
}
