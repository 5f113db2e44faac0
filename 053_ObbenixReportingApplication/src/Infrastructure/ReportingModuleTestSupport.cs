/*
 * Exposes test hooks for the reporting module: the report and attachment visibility caches and
 * their warmers, per-tenant row counts read directly from the tenant database, and a trigger that
 * replays a tenant's events. The row counts open a short-lived context through
 * TenantReportingDbContextFactory with the existence check on, so a missing database yields zeros
 * instead of an error.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Infrastructure;

internal class ReportingModuleTestSupport : IReportingModuleTestSupport, IModuleTestSupport
{
    private readonly IReportVisibilityCache reportVisibilityCache;
    private readonly IReportVisibilityCacheWarmer reportVisibilityCacheWarmer;
    private readonly IAttachmentVisibilityCache attachmentVisibilityCache;
    private readonly IAttachmentVisibilityCacheWarmer attachmentVisibilityCacheWarmer;
    private readonly IEventReplayProcessor eventReplayProcessor;


    public ReportingModuleTestSupport(IReportVisibilityCache reportVisibilityCache, IReportVisibilityCacheWarmer reportVisibilityCacheWarmer, IAttachmentVisibilityCache attachmentVisibilityCache, IAttachmentVisibilityCacheWarmer attachmentVisibilityCacheWarmer, IEventReplayProcessor eventReplayProcessor)
    {
        this.reportVisibilityCache = reportVisibilityCache;
        this.reportVisibilityCacheWarmer = reportVisibilityCacheWarmer;
        this.attachmentVisibilityCache = attachmentVisibilityCache;
        this.attachmentVisibilityCacheWarmer = attachmentVisibilityCacheWarmer;
        this.eventReplayProcessor = eventReplayProcessor;
    }

    public IReportVisibilityCache ReportVisibilityCache => this.reportVisibilityCache;
    public IReportVisibilityCacheWarmer ReportVisibilityCacheWarmer => reportVisibilityCacheWarmer;

    public IAttachmentVisibilityCache AttachmentVisibilityCache => this.attachmentVisibilityCache;
    public IAttachmentVisibilityCacheWarmer AttachmentVisibilityCacheWarmer => this.attachmentVisibilityCacheWarmer;

    /// <summary>
    /// Counts the tenant's rows in each tenant table that is keyed by the internal tenant id.
    /// </summary>
    public Dictionary<string, int> GetDataCountForTenant(int tenantId, string connectionString)
    {
        // When the database is missing the factory returns null. Each count below then falls back
        // to 0 through ?. and ??, and the using declaration accepts the null.
        using var dbContext = TenantReportingDbContextFactory.Create(connectionString, true);
        // The int is wrapped in the TenantId value object so that it compares against each
        // entity's TenantId property.
        var id = TenantId.Of(tenantId);

        // Each entry runs its own COUNT query; Presets, ReportJobItems, OutboxMessages and
        // EventSubscriptionState are not counted. For example, a tenant with 3 jobs and no visible
        // reports gives ReportJobs = 3 and VisibleReports = 0.
        return new Dictionary<string, int>
        {
            ["ReportPresetsCollection"] = dbContext?.ReportPresetsCollection.Count(x => x.TenantId == id) ?? 0,
            ["ReportJobs"] = dbContext?.ReportJobs.Count(x => x.TenantId == id) ?? 0,
            ["UserReportJobPreferences"] = dbContext?.UserReportJobPreferences.Count(x => x.TenantId == id) ?? 0,
            ["UserAttachmentPreferences"] = dbContext?.UserAttachmentPreferences.Count(x => x.TenantId == id) ?? 0,
            ["VisibleReports"] = dbContext?.VisibleReports.Count(x => x.TenantId == id) ?? 0,
            ["VisibleAttachments"] = dbContext?.VisibleAttachments.Count(x => x.TenantId == id) ?? 0
        };
    }

    public Task TriggerEventReplayAsync(
        Guid tenantExternalId, 
        CancellationToken cancellationToken = default)
    {
        // The replay is keyed by the tenant's external Guid, not by the internal int used for the
        // counts.
        return this.eventReplayProcessor.Process(tenantExternalId, cancellationToken);
    }
}
