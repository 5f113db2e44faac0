using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

/// <summary>
/// Report type information.
/// </summary>
public record ReportTypeDto(string Name, int Type);

/// <summary>
/// Report localization string data.
/// </summary>
public record ReportLocalizationStringDto(string Id, LocalizedStringDto Value);

/// <summary>
/// Tenant list for report assignment.
/// </summary>
public record ReportTenantsDto(Guid[] TenantIds);
