/*
 * Validates DeleteAttachmentCommand, checking only that an attachment id is given.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class DeleteAttachmentCommandValidator : AbstractValidator<DeleteAttachmentCommand>
{
    public DeleteAttachmentCommandValidator(IStringLocalizer<DeleteAttachmentCommandValidator> localizer)
    {
        // NotEmpty rejects Guid.Empty; the message is looked up through the localizer when the
        // rule fails.
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(_ => localizer["AttachmentId is required"]);
    }
}
