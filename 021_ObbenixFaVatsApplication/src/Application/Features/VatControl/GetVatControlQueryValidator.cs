/*
 * Validates a VAT control query and returns localized messages: the fiscal year end must not come
 * before its start, the selected period dates must come as a pair, in order and ending by the
 * fiscal year end, and a period type needs both dates.
 */
using System.Linq;

using FluentValidation;

using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// An object to validate <see cref="GetVatControlQuery" /> backend requests.
/// </summary>
public sealed class GetVatControlQueryValidator : AbstractValidator<GetVatControlQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetVatControlQueryValidator" /> class.
    /// </summary>
    public GetVatControlQueryValidator(IStringLocalizer<GetVatControlQueryValidator> localizer)
    {
        // The comparison is >=, so equal from and until dates pass.
        RuleFor(query => query.FiscalYearDateUntil)
            .Must((query, until) => until >= query.FiscalYearDateFrom)
            .WithMessage(x => localizer["The 'until' date must be greater than the 'from' date."]);

        // The later checks treat a null start as "no period selected" and pass, so a lone end date
        // is caught only by the pairing check. Only the period end is checked against the fiscal
        // year.
        RuleFor(query => query)
            .Must(query => query.SelectedPeriodDateFrom.HasValue == query.SelectedPeriodDateUntil.HasValue)
            .WithMessage(x => localizer["The selected period 'from' and 'until' dates must both be provided or both be empty."])
            .Must(query =>
                query.SelectedPeriodDateFrom is null
                || query.SelectedPeriodDateUntil >= query.SelectedPeriodDateFrom)
            .WithMessage(x => localizer["The selected period 'until' date must be greater than the 'from' date."])
            .Must(query =>
                query.SelectedPeriodDateFrom is null
                || query.SelectedPeriodDateUntil <= query.FiscalYearDateUntil)
            .WithMessage(x => localizer["The selected period must be within the fiscal year date range."]);

        // Dates given without a period type pass this rule.
        RuleFor(query => query)
            .Must(query =>
                query.SelectedPeriodType is null
                || (query.SelectedPeriodDateFrom is not null && query.SelectedPeriodDateUntil is not null))
            .WithMessage(x => localizer["The selected period type can only be provided together with both selected period dates."]);
    }
}
