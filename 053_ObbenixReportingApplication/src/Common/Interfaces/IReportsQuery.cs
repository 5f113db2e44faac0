using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Options to control what data is returned and how visibility rules are applied.
/// </summary>
/// <param name="IsDefault">
/// When true, only default reports are considered; false only custom; null all.
/// </param>
/// <param name="OnlyFavorites">
/// When true, restricts results to favorites for current/target user context.
/// </param>
/// <param name="CategoryName">
/// Optional predefined category filter (case-insensitive exact match).
/// </param>
/// <param name="Name">
/// Optional name filter (case-insensitive contains).
/// </param>
/// <param name="ReportTypes">
/// Optional list of report types to filter by.
/// </param>
/// <param name="ReportIds">
/// Optional collection of specific report IDs to filter by.
/// </param>
/// <param name="WithPresets">
/// When true, includes preset selections for each report.
/// </param>
/// <param name="CheckHiddenAndVisibility">
/// When true, enforces user/group hidden filters and visibility flags.
/// </param>
/// <param name="AllowWebReportWhitelist">
/// When true, enables the Web report whitelist restriction. Disable for background jobs or admin contexts.
/// </param>
/// <param name="LanguageCode">
/// Optional language code (e.g., "de-DE" or "en") to resolve localized report name/description from TranslationKey.
/// </param>
public record ReportsQueryOptions
{
    /// <summary>
    /// Null means no ID filter, while an empty collection is a filter that matches no IDs.
    /// </summary>
    public IEnumerable<Guid>? ReportIds { get; init; }
    public bool? IsDefault { get; init; }
    public bool OnlyFavorites { get; init; }
    public string? CategoryName { get; init; }
    public string? Name { get; init; }
    public int[]? ReportTypes { get; init; }
    /// <summary>
    /// Presets are included unless a caller opts out.
    /// </summary>
    public bool WithPresets { get; init; } = true;
    /// <summary>
    /// Off by default, so hidden and visibility rules apply only when a caller turns them on.
    /// </summary>
    public bool CheckHiddenAndVisibility { get; init; }
    /// <summary>
    /// The whitelist is on by default and has to be switched off explicitly for background or admin
    /// callers.
    /// </summary>
    public bool AllowWebReportWhitelist { get; init; } = true;
    public string? LanguageCode { get; init; }
}

/// <summary>
/// Counts for different types of reports in the current context.
/// </summary>
public sealed record ReportCounts(int StandardReports, int CustomReports, int FavoriteReports);

/// <summary>
/// Shared query for retrieving reports with common filtering and visibility rules.
/// </summary>
public interface IReportsQuery
{
    /// <summary>
    /// Resolves the tenant and user from the current execution context.
    /// </summary>
    Task<IReadOnlyList<ReportDto>> GetReportsAsync(ReportsQueryOptions options, CancellationToken cancellationToken);

    /// <summary>
    /// Gets reports for an explicit tenant and user, bypassing ExecutionContextAccessor.
    /// Use this when querying for a specific user in a batch operation.
    /// </summary>
    Task<IReadOnlyList<ReportDto>> GetReportsForTenantAsync(
        TenantIdentity tenantIdentity,
        string userId,
        ReportsQueryOptions options,
        CancellationToken cancellationToken);

    /// <summary>
    /// Gets counts for standard, custom and favorite reports for the current context.
    /// </summary>
    Task<ReportCounts> GetReportCountsAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Returns the report IDs hidden for the current user's group; GroupVisibilityFilter.IsHidden
    /// checks against this set.
    /// </summary>
    Task<IReadOnlySet<Guid>> GetGroupHiddenReportIdsAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Default implementation that reuses GetReportsAsync with a one-ID filter. More than one match
    /// throws from SingleOrDefault, and no match returns null. All other options keep their
    /// defaults, so hidden and visibility checks are not applied here.
    /// </summary>
    async Task<ReportDto?> GetReportByIdAsync(Guid reportId, CancellationToken cancellationToken) =>
        (await GetReportsAsync(new ReportsQueryOptions { ReportIds = [reportId] }, cancellationToken))
        .SingleOrDefault();
}
