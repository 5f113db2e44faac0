/*
 * Imports reports and localized strings from export DTOs into the reporting database context. Both
 * public entry points first build a delta: they load all reports and their bodies, map the
 * incoming report data to ImportingReport values and hand both sets to ReportsMergeService.Merge.
 * New reports and bodies from the delta are added, then localized strings are inserted or updated.
 * The default import also removes unchanged default-library reports and records the export
 * version. No SaveChanges call is made here, so every addition, removal and update is only tracked
 * on the passed context.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ExportImport;
using Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Default;
using Obbenix.Reporting.Application.Domain.Default.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.ExportImport.Helper;

internal static class ImportService
{
    public static async Task<Unit> ImportDefaultReports(DefaultReportsDataDto importingReportData, ReportingDbContext context, CancellationToken cancellationToken)
    {
        var delta = await GetImportDelta(importingReportData.Reports, IsDefault.Default, context, cancellationToken);

        await AddNewReports(context, delta, cancellationToken);
        await ImportLocalizedString(IsDefault.Default, importingReportData.LocalizedStrings, context, cancellationToken);
        // Runs after the delta has been computed, so only reports that Merge classified as not
        // changed and that are flagged Default are dropped, together with their bodies.
        RemoveNotUpdatedReportsFromDefault(context, delta);
        await UpdateDefaultVersion(importingReportData, context, cancellationToken);

        return Unit.Value;
    }

    public static async Task<IReadOnlyList<Guid>> ImportCustomReports(CustomReportsDataDto importingReportData, ReportingDbContext context, CancellationToken cancellationToken)
    {
        var delta = await GetImportDelta(importingReportData.Reports, IsDefault.Custom, context, cancellationToken);

        await AddNewReports(context, delta, cancellationToken);
        await ImportLocalizedString(IsDefault.Custom, importingReportData.LocalizedStrings, context, cancellationToken);

        // New report ids come first, followed by updated report ids; unchanged reports are not
        // included.
        return delta.NewReports.Select(x => x.Id.Value).Concat(delta.UpdatedReports.Select(x => x.Id.Value)).ToList();
    }

    private static async Task UpdateDefaultVersion(DefaultReportsDataDto exportedReports, ReportingDbContext context, CancellationToken cancellationToken)
    {
        // Treats the first DefaultReports row as the single version holder and creates one if the
        // table is empty, so the version update always has a target.
        var defaults = await context.DefaultReports.FirstOrDefaultAsync(cancellationToken);
        if (defaults == null)
        {
            defaults = DefaultReports.Create();
            await context.DefaultReports.AddAsync(defaults, cancellationToken);
        }

        defaults.UpdateVersion(ReportVersion.Of(exportedReports.Version));
    }

    private static void RemoveNotUpdatedReportsFromDefault(ReportingDbContext context, ImportDelta delta)
    {
        var reportsFromDefaultLibrary = delta.NotChangedReports.Where(x => x.IsDefault == IsDefault.Default);
        // A set of the removed report ids lets each body be matched to its report by id.
        var reprotIds = new HashSet<ReportId>(reportsFromDefaultLibrary.Select(x => x.Id));

        var reportBodies = delta.NotChangedReportBodies.Where(x => reprotIds.Contains(x.ReportId));

        context.Reports.RemoveRange(reportsFromDefaultLibrary);
        context.ReportBodies.RemoveRange(reportBodies);
    }

    private static async Task AddNewReports(ReportingDbContext context, ImportDelta delta, CancellationToken cancellationToken)
    {
        await context.Reports.AddRangeAsync(delta.NewReports, cancellationToken);
        await context.ReportBodies.AddRangeAsync(delta.NewReportBodies, cancellationToken);
    }

    private static async Task<ImportDelta> GetImportDelta(IEnumerable<ReportDataDto> reportData, IsDefault isDefault, ReportingDbContext context, CancellationToken cancellationToken)
    {
        var reportsInDb = await context.Reports.ToListAsync(cancellationToken);
        // Bodies are loaded only for ids of reports already in the database, so the merge sees
        // existing reports paired with their existing bodies.
        var reportIds = reportsInDb.Select(n => ReportId.Of(n.Id.Value)).ToList();
        var reportBodyInDb = await context.ReportBodies.Where(r => reportIds.Contains(r.ReportId)).ToListAsync(cancellationToken);

        var reportsInExport = reportData
            .Where(report => report.ReportType != 0)
            .Select(report => new ImportingReport(
                ReportId.Of(report.Id),
                Enumeration<ReportType>.FromId(report.ReportType),
                LocalizedString.Of(report.Title),
                LocalizedString.Of(report.SubTitle),
                LocalizedString.Of(report.Description),
                LocalizedString.Of(report.Category ?? LocalizedStringDto.Empty),
                report.Body))
            .ToList();

        return ReportsMergeService.Merge(reportsInDb, reportBodyInDb, reportsInExport, isDefault);
    }

    private static async Task ImportLocalizedString(IsDefault isDefault, IReadOnlyCollection<LocalizedStringData> localizedStrings, ReportingDbContext context, CancellationToken cancellationToken)
    {
        // A null collection leaves the localization table untouched.
        if (localizedStrings != null)
        {
            foreach (var localizedString in localizedStrings)
            {
                var stringId = ReportLocalizationStringId.Of(localizedString.Id);

                // The lookup matches both id and IsDefault, so the same string id can hold one
                // default and one custom value; an existing row is updated, otherwise a new one is
                // added.
                var localizedStringValue = await context.ReportLocalizationStringValue.FirstOrDefaultAsync(x => x.Id == stringId && x.IsDefault == isDefault, cancellationToken);
                if(localizedStringValue == null)
                {
                    await context.ReportLocalizationStringValue.AddAsync(ReportLocalizationStringValue.Create(stringId, isDefault, LocalizedString.Of(localizedString.LocalizedString)), cancellationToken);
                }
                else
                {
                    localizedStringValue.UpdateValue(LocalizedString.Of(localizedString.LocalizedString));
                }
            }
        }
    }
}
