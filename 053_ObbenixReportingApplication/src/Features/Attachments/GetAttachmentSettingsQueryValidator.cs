using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// Validates the <see cref="GetAttachmentSettingsQuery"/> request.
/// </summary>
public sealed class GetAttachmentSettingsQueryValidator : AbstractValidator<GetAttachmentSettingsQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetAttachmentSettingsQueryValidator"/> class.
    /// </summary>
    /// <param name="localizer">The string localizer.</param>
    public GetAttachmentSettingsQueryValidator(IStringLocalizer<GetAttachmentSettingsQueryValidator> localizer)
    {
        // NotEmpty rejects the default value of the property, and the message text is the lookup
        // key for the localizer, so changing the wording needs matching resource entries.
        RuleFor(x => x.Id)
            .NotEmpty()
            .WithMessage(localizer["Attachment Id cannot be empty."]);
    }
}
