/*
 * Rejects a bulk delete whose id array is null or empty, with a localized message; individual ids,
 * including duplicates, are not checked.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class BulkDeleteAttachmentsCommandValidator : AbstractValidator<BulkDeleteAttachmentsCommand>
{
    public BulkDeleteAttachmentsCommandValidator(IStringLocalizer<BulkDeleteAttachmentsCommandValidator> localizer)
    {
        RuleFor(x => x.AttachmentIds)
            .NotEmpty().WithMessage(x => localizer["AttachmentIds are required"]);
    }
}
