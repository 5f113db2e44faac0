using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Tenants.IntegrationEvents;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.TenantManagement;

/// <summary>
/// Firma silindiğinde tetiklenen event handler.
/// Firmanın Reporting DB'sindeki tüm verileri siler, connection pool'dan kapatır, visibility cache'ini temizler.
/// </summary>
internal class TenantDeletedIntegrationEventHandler : IIntegrationEventHandler<TenantDeletedIntegrationEvent>
{
    /// <summary>
    /// Handles tenant deletion: closes the tenant's pooled connections, bulk-deletes its rows in
    /// its reporting schema, then clears both visibility caches.
    /// </summary>
    readonly ILogger _logger;
    readonly ITenantDbRegistry _tenantDbRegistry;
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
        // The same raw event id is wrapped twice because UserReportPreferences is keyed by
        // ExternalTenantId while the other tables use TenantId.
        var tenantId = TenantId.Of(@event.TenantId.Value);
        var externalTenantId = ExternalTenantId.Of(@event.TenantId.Value);
        using (_logger.BeginScope(new Dictionary<string, object>() { { "FirmaId", @event.TenantId.Value } }))
        {
            _logger.LogInformation("Firma silme event'i işleniyor | FirmaIsim: {FirmaIsim}", @event.Name.Value);

            // The schema comes from the external id, so the per-tenant context points at this
            // tenant's own schema.
            var schemaName = externalTenantId.ReportingDbSchemaName();

            try
            {
                // 1. Connection pool'dan bu firmanın DB bağlantılarını kapat
                await _tenantDbRegistry.CloseConnectionsAsync(tenantId);

                // 2. Firmanın DbContext'ini oluştur ve tüm tabloları sil
                using var dbContext = new TenantReportingDbContext(schemaName);

                // Counts are kept by name only for the summary log; their sum is the total row
                // count reported.
                var deletedCounts = new Dictionary<string, int>();

                // Bağımlı tablolar önce silinmeli
                deletedCounts["ReportPreferences"] = await dbContext.ReportPreferences
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Filtered by externalTenantId, not tenantId, matching how preferences are stored
                // by the preferences service.
                deletedCounts["UserReportPreferences"] = await dbContext.UserReportPreferences
                    .Where(x => x.TenantId == externalTenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["ReportVisibilityReports"] = await dbContext.ReportVisibilityReports
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["ReportVisibilityDeps"] = await dbContext.ReportVisibilityDeps
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["ReportVisibilityUsers"] = await dbContext.ReportVisibilityUsers
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["AttachmentVisibilityDeps"] = await dbContext.AttachmentVisibilityDeps
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["AttachmentVisibilityUsers"] = await dbContext.AttachmentVisibilityUsers
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Attachments go after their visibility rows, which reference them.
                deletedCounts["Attachments"] = await dbContext.Attachments
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["ReportVisibilityTenants"] = await dbContext.ReportVisibilityTenants
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["WidgetSectors"] = await dbContext.WidgetSectors
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                deletedCounts["Widgets"] = await dbContext.Widgets
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Reports are deleted last because preference, visibility and widget rows depend
                // on them; moving this earlier can fail on foreign keys.
                deletedCounts["Reports"] = await dbContext.Reports
                    .Where(x => x.TenantId == tenantId)
                    .ExecuteDeleteAsync(cancellation);

                // Example: 3 reports, 5 widgets and 2 preferences with all else empty give
                // TotalRows 10.
                var totalDeleted = deletedCounts.Values.Sum();

                _logger.LogInformation(
                    "Firma verileri silindi | FirmaId: {FirmaId} | Schema: {Schema} | TotalRows: {TotalRows} | " +
                    "Reports: {Reports}, Widgets: {Widgets}, WidgetSectors: {WidgetSectors}, " +
                    "VisibilityReports: {VisReports}, VisibilityDeps: {VisDeps}, VisibilityUsers: {VisUsers}, " +
                    "AttachmentVisibilityDeps: {AttVisDeps}, AttachmentVisibilityUsers: {AttVisUsers}, Attachments: {Attachments}, " +
                    "ReportPrefs: {ReportPrefs}, UserReportPrefs: {UserReportPrefs}",
                    tenantId, schemaName, totalDeleted,
                    deletedCounts.GetValueOrDefault("Reports"),
                    deletedCounts.GetValueOrDefault("Widgets"),
                    deletedCounts.GetValueOrDefault("WidgetSectors"),
                    deletedCounts.GetValueOrDefault("ReportVisibilityReports"),
                    deletedCounts.GetValueOrDefault("ReportVisibilityDeps"),
                    deletedCounts.GetValueOrDefault("ReportVisibilityUsers"),
                    deletedCounts.GetValueOrDefault("AttachmentVisibilityDeps"),
                    deletedCounts.GetValueOrDefault("AttachmentVisibilityUsers"),
                    deletedCounts.GetValueOrDefault("Attachments"),
                    deletedCounts.GetValueOrDefault("ReportPreferences"),
                    deletedCounts.GetValueOrDefault("UserReportPreferences"));

                // 3. Visibility cache'ini temizle
                await _visibilityCache.InvalidateAllAsync(tenantId);

                // 3b. Attachment visibility cache'ini temizle
                await _attachmentVisibilityCache.InvalidateAllAsync(tenantId);

                _logger.LogInformation("Firma silme temizliği tamamlandı | FirmaId: {FirmaId}", tenantId);
            }
            catch (Exception ex)
            {
                // Each ExecuteDeleteAsync runs on its own with no surrounding transaction, so a
                // failure midway leaves the earlier tables already emptied and the caches not yet
                // cleared; rethrowing lets the event bus see the failure, and a rerun is harmless
                // since deletes of missing rows just return zero.
                _logger.LogError(ex, "Firma silme event'i işlenirken hata oluştu | FirmaId: {FirmaId}", tenantId);
                throw;
            }
        }
    }
}
