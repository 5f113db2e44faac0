/*
 * Validates the body-replace command: the attachment id must not be an empty Guid and the body
 * must be a non-null, non-empty byte array.
 */
using Obbenix.Reporting.Application.Features.Attachments;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class ReplaceAttachmentBodyCommandValidator : AbstractValidator<ReplaceAttachmentBodyCommand>
{
    public ReplaceAttachmentBodyCommandValidator(IStringLocalizer<ReplaceAttachmentBodyCommandValidator> localizer)
    {
        RuleFor(x => x.AttachmentId)
            .NotEmpty().WithMessage(localizer["AttachmentId is required"]);

        // WithMessage applies only to NotEmpty, so a null body reports the default NotNull
        // message.
        RuleFor(x => x.Body)
            .NotNull().NotEmpty().WithMessage(localizer["Attachment body is required"]);
    }
}
