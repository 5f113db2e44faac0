/*
 * Validates the visibility command. AttachmentId must not be Guid.Empty, and the error message is
 * localized; TenantIds is not checked by these rules.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Features.Attachments;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class MakeAttachmentVisibleForTenantsCommandValidator : AbstractValidator<MakeAttachmentVisibleForTenantsCommand>
{

    public MakeAttachmentVisibleForTenantsCommandValidator(IStringLocalizer<MakeAttachmentVisibleForTenantsCommandValidator> localizer)
    {
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(x => localizer["AttachmentId is required"]);
    }
}
