using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.TenantDb;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Infrastructure;

/// <summary>
/// Exposes the visibility caches, their warmers and event replay so that tests can drive them
/// directly rather than wait on normal triggers.
/// </summary>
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

    public Task TriggerEventReplayAsync(
        Guid tenantExternalId, 
        CancellationToken cancellationToken = default)
    {
        // The replay is keyed by the tenant's external id, not by an internal tenant key.
        return this.eventReplayProcessor.Process(tenantExternalId, cancellationToken);
    }
}
