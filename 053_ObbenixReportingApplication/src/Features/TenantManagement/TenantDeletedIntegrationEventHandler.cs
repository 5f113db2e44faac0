/*
 * Reacts to a tenant-deleted integration event by opening the tenant's own reporting database from
 * the connection string carried in the event, deleting the rows tagged with the tenant's internal
 * id from six tables, and then dropping the tenant's entries from the report and attachment
 * visibility caches under its external id. Each table is cleared by a set-based delete that runs
 * as soon as it is awaited, so the order of the calls is the order in which the statements reach
 * the database. Row counts are gathered per table and written as one summary log line. Any
 * exception is logged and rethrown, and the caches are then left untouched.
 */
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Tenants.IntegrationEvents;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.TenantManagement;

/// <summary>
/// Firma silindiğinde tetiklenen event handler.
/// Firmanın Reporting DB'sindeki tüm verileri siler, visibility cache'ini temizler.
/// </summary>
internal class TenantDeletedIntegrationEventHandler : IIntegrationEventHandler<TenantDeletedIntegrationEvent>
{
    /// <summary>
    /// Handles tenant deletion: bulk-deletes its rows in its tenant reporting tables, then clears
    /// both visibility caches.
    /// </summary>
    readonly ILogger _logger;
    readonly ITenantDbRegistry _tenantDbRegistry;
    /// <summary>
    /// Both caches are keyed by the external tenant id, so RemoveTenant is given
    /// externalTenantId.Value rather than the internal id used by the tables.
    /// </summary>
    readonly IReportVisibilityCache _visibilityCache;
    readonly IAttachmentVisibilityCache _attachmentVisibilityCache;

    public TenantDeletedIntegrationEventHandler(
        ILogger logger,
        ITenantDbRegistry tenantDbRegistry,
        IReportVisibilityCache visibilityCache,
        IAttachmentVisibilityCache attachmentVisibilityCache)
    {
        _logger = logger;
        _tenantDbRegistry = tenantDbRegistry;
        _visibilityCache = visibilityCache;
        _attachmentVisibilityCache = attachmentVisibilityCache;
    }

    public async Task Handle(TenantDeletedIntegrationEvent @event, CancellationToken cancellation)
    {
        // The tenant tables are keyed by the internal id; the caches by the external id.
        var tenantId = TenantId.Of(@event.TenantInternalId);
        var externalTenantId = ExternalTenantId.Of(@event.TenantId);
        // The log scope tags every entry with the external id under FirmaId, while the messages
        // inside pass the internal tenantId for a placeholder with the same name.
        using (_logger.BeginScope(new Dictionary<string, object>() { { "FirmaId", @event.TenantId } }))
        {
            _logger.LogInformation("Firma silme event'i işleniyor | FirmaIsim: {FirmaIsim}", @event.TenantName);

            // The tenant's rows live in the tenant_reporting schema of its own database.
            var schemaName = SchemaInfo.TenantName;

            // The try also covers creating the context, so a bad connection string is logged with
            // the tenant id before it is rethrown.
            try
            {
                // Firmanın DbContext'ini oluştur ve tüm tabloları sil
                using var dbContext = TenantReportingDbContextFactory.Create(@event.DatabaseInfo.ConnectionString)!;

                // Keyed by DbSet name. The summary log reads the counts back with
                // GetValueOrDefault, which yields 0 for a missing key, though every key is set
                // before the log is written.
                var deletedCounts = new Dictionary<string, int>();

                // Bağımlı tablolar önce silinmeli
                deletedCounts["UserReportJobPreferences"] = await dbContext.UserReportJobPreferences
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // ExecuteDeleteAsync issues one DELETE without loading or tracking entities and
                // returns the affected row count, so a redelivered event simply deletes zero rows
                // here.
                deletedCounts["UserAttachmentPreferences"] = await dbContext.UserAttachmentPreferences
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["VisibleReports"] = await dbContext.VisibleReports
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["VisibleAttachments"] = await dbContext.VisibleAttachments
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Report jobs and preset collections go last; their items, presets and values are
                // removed with them by the cascading foreign keys.
                deletedCounts["ReportJobs"] = await dbContext.ReportJobs
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["ReportPresetsCollection"] = await dbContext.ReportPresetsCollection
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Example: 3 report jobs, 2 preset collections and nothing in the other tables
                // gives TotalRows 5.
                var totalDeleted = deletedCounts.Values.Sum();

                _logger.LogInformation(
                    "Firma verileri silindi | FirmaId: {FirmaId} | Schema: {Schema} | TotalRows: {TotalRows} | " +
                    "ReportJobs: {ReportJobs}, PresetCollections: {PresetCollections}, " +
                    "VisibleReports: {VisReports}, VisibleAttachments: {VisAttachments}, " +
                    "ReportJobPrefs: {ReportJobPrefs}, AttachmentPrefs: {AttachmentPrefs}",
                    tenantId, schemaName, totalDeleted,
                    deletedCounts.GetValueOrDefault("ReportJobs"),
                    deletedCounts.GetValueOrDefault("ReportPresetsCollection"),
                    deletedCounts.GetValueOrDefault("VisibleReports"),
                    deletedCounts.GetValueOrDefault("VisibleAttachments"),
                    deletedCounts.GetValueOrDefault("UserReportJobPreferences"),
                    deletedCounts.GetValueOrDefault("UserAttachmentPreferences"));

                // Visibility cache'ini temizle
                _visibilityCache.RemoveTenant(externalTenantId.Value);

                // Attachment visibility cache'ini temizle
                _attachmentVisibilityCache.RemoveTenant(externalTenantId.Value);

                // Reached only after every delete and both cache removals have finished.
                _logger.LogInformation("Firma silme temizliği tamamlandı | FirmaId: {FirmaId}", tenantId);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Firma silme event'i işlenirken hata oluştu | FirmaId: {FirmaId}", tenantId);
                // Because the cache removals come after the deletes, a failure in any delete
                // leaves both caches as they were.
                throw;
            }
        }
    }
}
