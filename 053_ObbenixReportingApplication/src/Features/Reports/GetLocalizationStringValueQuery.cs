/*
 * Carries the report id whose localization string list is requested.
 */
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

public record GetLocalizationStringValueQuery(Guid ReportId) : QueryBase<List<ReportLocalizationStringDto>>;
