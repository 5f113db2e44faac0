/*
 * FluentValidation rules requiring all four language values of a LocalizedStringDto. NotEmpty also
 * rejects null and whitespace. Each failure message is looked up through the localizer for T.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Cockpits.Utilities.Localization;

public class LocalizedStringValidator<T> : AbstractValidator<LocalizedStringDto>
{
    public LocalizedStringValidator(IStringLocalizer<T> localizer)
    {
        RuleFor(x => x.En).NotEmpty().WithMessage(_ => localizer["en value is required"]);
        RuleFor(x => x.De).NotEmpty().WithMessage(_ => localizer["de value is required"]);
        RuleFor(x => x.Fr).NotEmpty().WithMessage(_ => localizer["fr value is required"]);
        RuleFor(x => x.It).NotEmpty().WithMessage(_ => localizer["it value is required"]);
    }
}
