/*
 * Declares a query that carries a tenant, a report job, a validity date string and a localization
 * language, and asks for a read-only list of detail records, one for each item of a legacy report
 * job.
 */
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports.LegacyReports;

public record GetLegacyReportJobDetailQuery(Guid TenantId, Guid ReportJobId, string ValidFromDate,string LocalizationLanguage) : QueryBase<IReadOnlyList<LegacyReportJobDetailDto>>;


public record LegacyReportJobDetailDto(
    Guid ItemId,
    Guid ReportId,
    string Title,
    string SubTitle,
    int ReportType,
    string Preset,
    Guid? AttavhmentId,
    Guid? TemplateId,
    int Order,
    ItemAvailability Availability
);
