/*
 * Imports one legacy database's reports into the reporting context and schedules the assignment of
 * those reports to tenants. The handler skips reports whose ids already exist and reports with an
 * unknown type, and imports the rest under a localized "Migrated" category. For both newly
 * imported and previously migrated reports, it then schedules only the tenants that the visibility
 * cache does not list yet. Finally it adds a LegacyReportsMigratedNotification to the outbox.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Fa.Reporting.Migration;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Migrations.DomainEvents;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.ExportImport;
using Obbenix.Reporting.Application.Features.ExportImport.Helper;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

namespace Obbenix.Reporting.Application.Features.Migrations;
public sealed record MigrateReportsHandler : IRequestHandler<MigrateReports, Unit>
{
    private readonly ILegacyReportManager _legacyReportManager;
    private readonly ReportingDbContext _context;
    private readonly IOutbox _outbox;
    private readonly IReportVisibilityEventScheduler _scheduler;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IReportVisibilityCache _visibilityCache;

    private const string MigratedCategoryKey = "Migrated";

    public MigrateReportsHandler(
        ILegacyReportManager legacyReportManager,
        ReportingDbContext context,
        IOutbox outbox,
        IReportVisibilityEventScheduler scheduler,
        ITenantDbRegistry tenantDbRegistry,
        IReportVisibilityCache visibilityCache)
    {
        _legacyReportManager = legacyReportManager;
        _context = context;
        _outbox = outbox;
        _scheduler = scheduler;
        _tenantDbRegistry = tenantDbRegistry;
        _visibilityCache = visibilityCache;
    }

    /// <summary>
    /// Looks up the "Migrated" resource key and copies its German, English, French and Italian
    /// values into the DTO used as every imported report's category.
    /// </summary>
    private static LocalizedStringDto MigratedCategory()
    {
        var ls = MigratedCategoryKey.GetLocalizedStringFromResource(Resources.Localization.ResourceManager);
        return new LocalizedStringDto(ls.DeValue, ls.EnValue, ls.FrValue, ls.ItValue);
    }

    public async Task<Unit> Handle(MigrateReports request, CancellationToken cancellationToken)
    {
        var dbInfo = await _legacyReportManager.GetReportsFromDb(request.DbId, cancellationToken);
        var legacyReports = dbInfo.Reports;

        // An empty legacy database returns at once, so in that case no visibility is scheduled and
        // no outbox notification is added.
        if (!legacyReports.Any())
            return Unit.Value;

        // Loads every existing report id into a HashSet, so the check in the loop is a set lookup
        // and not a query per legacy report.
        var existingReportIds = (await _context.Reports
            .Select(r => r.Id.Value)
            .ToListAsync(cancellationToken)).ToHashSet();

        var category = MigratedCategory();
        var newReports = new List<ReportDataDto>();
        var alreadyMigratedIds = new List<Guid>();

        foreach (var legacy in legacyReports)
        {
            // An existing report is not imported again, but it still goes through tenant
            // scheduling below. This lets a rerun assign tenants that an earlier run missed.
            if (existingReportIds.Contains(legacy.Id))
            {
                alreadyMigratedIds.Add(legacy.Id);
                continue;
            }

            // A report type id that is not a known ReportType drops the report entirely. It is
            // neither imported nor scheduled for any tenant.
            var reportType = Enumeration<ReportType>.TryFromId(legacy.ReportType);
            if (reportType is null)
                continue;

            // A legacy report has a single name, so that name is used for all four languages, and
            // the subtitle and description stay empty.
            var dto = new ReportDataDto(
                legacy.Id,
                new LocalizedStringDto(legacy.Name, legacy.Name, legacy.Name, legacy.Name),
                LocalizedStringDto.Empty,
                LocalizedStringDto.Empty,
                category,
                reportType.Id,
                legacy.Body);

            newReports.Add(dto);
        }

        var data = new CustomReportsDataDto(newReports, Array.Empty<LocalizedStringData>(), null);
        var importedReportIds = await ImportService.ImportCustomReports(data, _context, cancellationToken);

        // ToDictionary throws on duplicate keys, so the legacy report ids must be unique here.
        var migratedReportsById = legacyReports.ToDictionary(r => r.Id, r => r.TenantIds);
        // Distinct ensures each report id is scheduled only once.
        var allReportIds = importedReportIds.Concat(alreadyMigratedIds).Distinct().ToArray();

        foreach (var reportId in allReportIds)
        {
            var tenantIds = migratedReportsById[reportId];

            // Enqueue only tenants not yet applied.
            var pendingTenantIds = tenantIds.Except(_visibilityCache.GetVisibleTenants(reportId)).ToArray();
            if (pendingTenantIds.Length > 0)
            {
                // Checks the entities the context already tracks, such as reports added by the
                // import, and queries the database only when none matches.
                var report = _context.Reports.Local.FirstOrDefault(r => r.Id == ReportId.Of(reportId))
                           ?? await _context.Reports.FirstOrDefaultAsync(r => r.Id == ReportId.Of(reportId), cancellationToken);

                // If no report is found, empty strings are passed for the title, subtitle and
                // description, and the tenants are still scheduled.
                _scheduler.ScheduleAssignment(
                    reportId,
                    pendingTenantIds,
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.Title),
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.SubTitle),
                    report is null ? string.Empty : LocalizedStringSerializer.Serialize(report.GetDescription()!));
            }
        }

        // The notification is added even when every report was already migrated or skipped, since
        // only an empty legacy list returns early.
        _outbox.Add(
            new LegacyReportsMigratedNotification(
                Guid.NewGuid(),
                new LegacyReportsMigrtedDomainEvent(request.DbId)));

        return Unit.Value;
    }
}
/// <summary>
/// DbId selects the legacy database whose reports GetReportsFromDb loads, and it is also carried in
/// the domain event.
/// </summary>
public record MigrateReports(string DbId) :CommandBase, IInitializationCommand;
