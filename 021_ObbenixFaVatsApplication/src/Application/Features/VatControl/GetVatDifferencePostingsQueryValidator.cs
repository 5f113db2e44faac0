/*
 * Validates the date ranges of a VAT difference postings query, taking each failure message from
 * the injected localizer.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

public sealed class GetVatDifferencePostingsQueryValidator : AbstractValidator<GetVatDifferencePostingsQuery>
{
    public GetVatDifferencePostingsQueryValidator(IStringLocalizer<GetVatDifferencePostingsQueryValidator> localizer)
    {
        // Equal dates pass because the check is >=, so a range starting and ending on the same day
        // is valid.
        RuleFor(query => query.FiscalYearDateUntil)
            .Must((query, until) => until >= query.FiscalYearDateFrom)
            .WithMessage(x => localizer["The 'until' date must be greater than the 'from' date."]);

        RuleFor(query => query.SelectedPeriodDateUntil)
            .Must((query, until) => until >= query.SelectedPeriodDateFrom)
            .WithMessage(x => localizer["The selected period 'until' date must be greater than the 'from' date."]);

        // The rule targets the whole query because it compares two properties; a period ending on
        // the fiscal year's last day passes.
        RuleFor(query => query)
            .Must(query => query.SelectedPeriodDateUntil <= query.FiscalYearDateUntil)
            .WithMessage(x => localizer["The selected period must be within the fiscal year date range."]);
    }
}
