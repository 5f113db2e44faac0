/*
 * FluentValidation rules for the visibility query: AttachmentId must not be empty, so Guid.Empty
 * is rejected with a localized message.
 */
using FluentValidation;
using Obbenix.Reporting.Application.Features.Attachments;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class GetAttachmentVisibilityValidator : AbstractValidator<GetAttachmentVisibilityQuery>
{

    public GetAttachmentVisibilityValidator(IStringLocalizer<GetAttachmentVisibilityValidator> localizer)
    {
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(x => localizer["AttachmentId is required"]);
    }
}
