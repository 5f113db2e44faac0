/*
 * Merges imported reports into the existing set and sorts the outcome into new, updated and
 * unchanged reports for the caller to persist. The static Merge copies the existing reports and
 * bodies into a fresh instance, feeds every importing report through AddImportingReports, then
 * reads the result with GetImportDelta; that order matters because the delta is computed from the
 * lists filled while adding. An importing report whose id matches an existing one updates that
 * object and its body in place; otherwise a new report and body are created with the shared
 * IsDefault value.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport;

public class ReportsMergeService
{
    private List<Report> _existingReports;
    private List<ReportBody> _existingReportBodies;
    private IsDefault _isDefault;
    public static ImportDelta Merge(IEnumerable<Report> existingReports, IEnumerable<ReportBody> existingReportBodies, IEnumerable<ImportingReport> importingReports, IsDefault isDefault)
    {
        var reportsMergeService = new ReportsMergeService(existingReports, existingReportBodies, isDefault);
        reportsMergeService.AddImportingReports(importingReports);
        return reportsMergeService.GetImportDelta();
    }

    private List<Report> _newReports = [];
    private List<ReportBody> _newReportBodies = [];
    private List<Report> _updatedReports = [];

    private ReportsMergeService(IEnumerable<Report> existingReports, IEnumerable<ReportBody> existingReportBodies, IsDefault isDefault)
    {
        _existingReports = existingReports.ToList();
        _existingReportBodies = existingReportBodies.ToList();
        _isDefault = isDefault;
    }

    public void AddImportingReports(IEnumerable<ImportingReport> importingReports)
    {
        foreach (var importingReport in importingReports)
        {
            // Matching is by ReportId only, with a linear scan of the existing list for each
            // importing report.
            var existingReport = _existingReports.FirstOrDefault(x => x.Id == importingReport.ReportId);
            if (existingReport == null)
            {
                CreateReport(importingReport);
            }
            else
            {
                UpdateReport(existingReport, importingReport);
            }
        }
    }

    public ImportDelta GetImportDelta()
    {
        // Only existing reports that no import updated count as unchanged, and only their bodies
        // are passed on; bodies of updated reports are left out because they were changed in
        // place.
        var notChangedReports = _existingReports.Where(exisitngReport => !_updatedReports.Any(x => x.Id == exisitngReport.Id)).ToList();

        var notChangedReportsId = new HashSet<ReportId>(notChangedReports.Select(x => x.Id));

        var notChangedReportBodies = _existingReportBodies.Where(x => notChangedReportsId.Contains(x.ReportId)).ToList();

        return new ImportDelta(_newReports, _newReportBodies, _updatedReports, notChangedReports, notChangedReportBodies);
    }

    private void CreateReport(ImportingReport importingReport)
    {
        var report = Report.Create(importingReport.ReportId, importingReport.ReportType,
            importingReport.Title, importingReport.SubTitle, importingReport.Description, importingReport.Category, _isDefault);

        var reportBody = ReportBody.Import(ReportBodyData.Of(importingReport.Body),
            importingReport.ReportId);

        _newReports.Add(report);
        _newReportBodies.Add(reportBody);
    }

    private void UpdateReport(Report report, ImportingReport importingReport)
    {
        report.Rename(importingReport.Title, importingReport.SubTitle, importingReport.Description);
        report.ChangeType(importingReport.ReportType);
        report.ChangeCategory(importingReport.Category);

        // A non-default import leaves an existing report's default flag as it was; only Default is
        // pushed onto it.
        if (_isDefault == IsDefault.Default)
            report.ApplyDefault(_isDefault);

        // Single requires exactly one stored body per existing report and throws otherwise.
        var reportBody = _existingReportBodies.Single(r => r.ReportId == report.Id);
        reportBody.ImportData(ReportBodyData.Of(importingReport.Body));

        _updatedReports.Add(report);
    }
}
