/*
 * Validates a VAT report query with FluentValidation and localized messages. A set 'until' date
 * must lie below DateOnly.MaxValue and must not precede a set 'from' date. At least one of the two
 * dates or the report id must be present.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using System;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

public sealed class GetVatReportQueryValidator : AbstractValidator<GetVatReportQuery>
{
    public GetVatReportQueryValidator(IStringLocalizer<GetVatReportQueryValidator> localizer)
    {
        RuleFor(query => query.DateUntil)
            .Must(date => date is null || date < DateOnly.MaxValue)
            .WithMessage(_ => localizer["The 'until' date must be less than the maximum possible date."])
            .Must((query, until) => !(query.DateFrom.HasValue && until.HasValue) || until >= query.DateFrom)
            .WithMessage(_ => localizer["The 'until' date must be greater than the 'from' date."]);

        RuleFor(query => query)
            .Must(query => query.DateFrom is not null 
                           || query.DateUntil is not null 
                           || query.VatReportId is not null)
            .WithMessage(_ => localizer[$"VatReportId must not be null when DateFrom, DateUntil are all null."]);
    }
}
