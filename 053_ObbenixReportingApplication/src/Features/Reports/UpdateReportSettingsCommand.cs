/*
 * Defines the command that updates a report's localized title, subtitle, description and category,
 * together with its validator. Validation requires a non-empty report id and runs the
 * localized-string validator on Title only, so SubTitle, Description and Category pass unchecked.
 */
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

[RequirePermission("reporting.reports.properties")]// we require the properties permission since most properties of a report can be set here
public record UpdateReportSettingsCommand(Guid ReportId, LocalizedStringDto Title, LocalizedStringDto SubTitle, LocalizedStringDto Description, LocalizedStringDto Category) : CommandBase<Unit>
{
}

public sealed class UpdateReportSettingsCommandValidator : AbstractValidator<UpdateReportSettingsCommand>
{
    public UpdateReportSettingsCommandValidator(IStringLocalizer<UpdateReportSettingsCommand> localizer)
    {
        RuleFor(v => v.ReportId).NotEmpty().WithMessage(x => localizer["ReportId is required"]);
        RuleFor(v => v.Title).SetValidator(new LocalizedStringValidator<UpdateReportSettingsCommand>(localizer));
    }
}
