/*
 * Gives tests the report and attachment visibility caches and their warmers, on top of the shared
 * module test support. It also offers an awaitable way to start event replay for one tenant's
 * external id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Contracts;

public interface IReportingModuleTestSupport : IModuleTestSupport {
	IReportVisibilityCache ReportVisibilityCache { get; }
	IReportVisibilityCacheWarmer ReportVisibilityCacheWarmer { get; }
	IAttachmentVisibilityCache AttachmentVisibilityCache { get; }
	IAttachmentVisibilityCacheWarmer AttachmentVisibilityCacheWarmer { get; }

	Task TriggerEventReplayAsync(Guid tenantExternalId, CancellationToken cancellationToken = default);

}
