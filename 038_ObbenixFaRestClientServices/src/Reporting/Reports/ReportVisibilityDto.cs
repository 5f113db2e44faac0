using Obbenix.Fa.Shared.Routes;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

/// <summary>
/// Report visibility data for a specific report.
/// </summary>
public record ReportVisibilityDto(Guid ReportId, IReadOnlyCollection<Guid> VisibleForTenantList);
