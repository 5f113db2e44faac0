/*
 * Validates a SaveVatReportCommand with localized messages: the until date must not exceed
 * DateOnly.MaxValue and must come strictly after the from date.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

public sealed class SaveVatReportCommandValidator : AbstractValidator<SaveVatReportCommand>
{
    public SaveVatReportCommandValidator(IStringLocalizer<SaveVatReportCommandValidator> localizer)
    {
        RuleFor(query => query.DateFrom)
            .Must(date => date >= DateOnly.MinValue)
            .WithMessage(x => localizer["The 'from' date must be greater than the minimum possible date."]);

        RuleFor(query => query.DateUntil)
            .Must(date => date <= DateOnly.MaxValue)
            .WithMessage(x => localizer["The 'until' date must be less than the maximum possible date."])
            .Must((query, until) => until > query.DateFrom)
            .WithMessage(x => localizer["The 'until' date must be greater than the 'from' date."]);
    }
}
