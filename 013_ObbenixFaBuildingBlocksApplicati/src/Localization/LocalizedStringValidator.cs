/*
 * FluentValidation rules that require each language text of a LocalizedStringDto to be non-empty.
 * Messages come from the localizer for T.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

public class LocalizedStringValidator<T> : AbstractValidator<LocalizedStringDto>
{
	public LocalizedStringValidator(IStringLocalizer<T> localizer)
	{
		// NotEmpty also rejects null and whitespace-only text. The message key is looked up only
		// when a failure message is built.
		RuleFor(x => x.En).NotEmpty().WithMessage(x => localizer["en value is required"]);
		RuleFor(x => x.De).NotEmpty().WithMessage(x => localizer["de value is required"]);
		RuleFor(x => x.Fr).NotEmpty().WithMessage(x => localizer["fr value is required"]);
		RuleFor(x => x.It).NotEmpty().WithMessage(x => localizer["it value is required"]);
	}
}
