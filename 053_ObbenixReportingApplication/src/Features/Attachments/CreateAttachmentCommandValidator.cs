/*
 * Validates CreateAttachmentCommand before handling, checking only that an attachment id is given.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class CreateAttachmentCommandValidator : AbstractValidator<CreateAttachmentCommand>
{
    public CreateAttachmentCommandValidator(IStringLocalizer<CreateAttachmentCommandValidator> localizer)
    {
        // NotEmpty rejects Guid.Empty; the message is localized when a failure occurs.
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(_ => localizer["AttachmentId is required"]);
    }
}
