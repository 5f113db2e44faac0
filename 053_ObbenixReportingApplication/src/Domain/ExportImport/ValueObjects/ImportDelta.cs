/*
 * Carries an import's outcome: created reports and bodies, updated reports, and untouched reports
 * with their bodies.
 */
using Obbenix.Reporting.Application.Domain.Reports;

namespace Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

public record ImportDelta(IReadOnlyList<Report> NewReports, IReadOnlyList<ReportBody> NewReportBodies, IReadOnlyList<Report> UpdatedReports, IReadOnlyList<Report> NotChangedReports, IReadOnlyList<ReportBody> NotChangedReportBodies)
{
}
