using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

public record ReportSettingsDto(LocalizedStringDto Title, LocalizedStringDto SubTitle,
    LocalizedStringDto Description, LocalizedStringDto Category);

/// <summary>
/// Body holds the report layout as raw bytes, and TenantIds lists the tenants the report applies
/// to.
/// </summary>
public record ReportDataDto(Guid Id, LocalizedStringDto Title, LocalizedStringDto SubTitle,
    LocalizedStringDto Description, LocalizedStringDto Category, int ReportType, byte[] Body,
    IReadOnlyList<Guid> TenantIds);

public record LocalizedStringValue(string Id, LocalizedStringDto LocalizedString);

/// <summary>
/// Version and ObbenixVersion are separate strings; the custom bundle below carries only
/// ObbenixVersion, so a default bundle can't be passed where a custom one is expected.
/// </summary>
public record DefaultReportsDataDto(IReadOnlyList<ReportDataDto> Reports, IReadOnlyList<LocalizedStringValue> LocalizedStrings, string Version, string ObbenixVersion);

public record CustomReportsDataDto(IReadOnlyList<ReportDataDto> Reports, IReadOnlyList<LocalizedStringValue> LocalizedStrings, string ObbenixVersion);
