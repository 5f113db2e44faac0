/*
 * Validates clone commands before they are handled. Only AttachmentId has a rule, so an empty Guid
 * fails with a localized required message.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class CloneAttachmentQueryValidator : AbstractValidator<CloneAttachmentCommand>
{
    public CloneAttachmentQueryValidator(IStringLocalizer<CloneAttachmentQueryValidator> localizer)
    {
    
        RuleFor(x => x.AttachmentId)
            .NotEmpty().WithMessage(x => localizer["AttachmentId is required"]);
    }
}
