/*
 * Validates a create-report command: the report id must be present, the title must pass the shared
 * localized-string validator, and the report type must be non-empty and resolve through TryFromId
 * to a known ReportType. Error messages are looked up through the localizer by their English text.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Reports;

public sealed class CreateReportCommandValidator : AbstractValidator<CreateReportCommand>
{
    public CreateReportCommandValidator(IStringLocalizer<CreateReportCommandValidator> localizer)
    {
        RuleFor(v => v.ReportId)
            .NotEmpty().WithMessage(x => localizer["ReportId is required"]);

        RuleFor(v => v.Title)
            .SetValidator(new LocalizedStringValidator<CreateReportCommandValidator>(localizer));

        RuleFor(v => v.ReportType)
            .NotEmpty().WithMessage(x => localizer["ReportType is required"])
            .Must(v => Enumeration<ReportType>.TryFromId(v) is not null)
            .WithMessage(x => localizer["Unknown report type"]);
    }
}
