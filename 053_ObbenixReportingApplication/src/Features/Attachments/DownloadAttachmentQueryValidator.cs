/*
 * Rejects a download query whose attachment id is the empty Guid, using a localized message keyed
 * by its English text.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class DownloadAttachmentQueryValidator : AbstractValidator<DownloadAttachmentQuery>
{
    public DownloadAttachmentQueryValidator(IStringLocalizer<DownloadAttachmentQueryValidator> localizer)
    {
        RuleFor(x => x.AttachmentId)
            .NotEmpty().WithMessage(x => localizer["AttachmentId is required"]);
    }
}
