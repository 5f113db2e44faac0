/*
 * Declares the settings query for one report id and its validator, which rejects Guid.Empty with
 * the localized message ReportId is required.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

/// <summary>
/// Unlike the other report queries, it carries no RequirePermission attribute.
/// </summary>
public record GetReportSettingsQuery(Guid ReportId) : QueryBase<ReportSettingsDto>;

public sealed class GetReportSettingsQueryValidator : AbstractValidator<GetReportSettingsQuery>
{
    public GetReportSettingsQueryValidator(IStringLocalizer<GetReportSettingsQueryValidator> localizer) =>
        RuleFor(x => x.ReportId).NotEmpty().WithMessage(x => localizer["ReportId is required"]);
}
