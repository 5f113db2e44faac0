/*
 * Immutable records hold migrated report data: a Report holds its body bytes and tenant ids, a
 * ReportJobItem links a Report Id to a ReportOption Id in an Order, and each option keeps values
 * per valid-from date.
 */
namespace Obbenix.Fa.Reporting.Migration;

public record DbReportInfo(
    IReadOnlyList<Report> Reports
);

/// <summary>
/// Record equality compares Body and TenantIds by reference, not by their contents.
/// </summary>
public record Report(
    Guid Id,
    string Name,                            
    int ReportType,
    byte[] Body,
    IReadOnlyList<Guid> TenantIds
);

public record ReportJob(
    string Name,
    string Description,
    IReadOnlyList<ReportJobItem> Items
);

public record ReportJobItem(
    Guid ReportId,
    int ReportOptionsId,
    int Order
);

public record ReportOption(
    int Id,
    Guid ReportId,
    string Name,
    bool IsDefault,
    IReadOnlyList<ReportOptionValue> Values
);

public record ReportOptionValue(
    DateTime ValidFromDate,
    IDictionary<string, object> Values
);
