/*
 * Declares the asynchronous client contract for reports: creating, cloning, listing, reading,
 * updating, exporting, importing and removing them, plus visibility per tenant and per user group.
 * Every member returns a Task and takes an optional CancellationToken as its last parameter.
 * Reports and tenants are identified by Guid, user groups by a string key, and localization
 * strings by a string id. Report bodies and imports are sent as a Stream, and bodies and exports
 * come back as one.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

public interface IReportService
{
    Task CreateCustomReport(CreateReportDto reportDto, CancellationToken cancellationToken = default);
    Task CreateDefaultReport(CreateReportDto reportDto, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes both the source id and the id for the copy, so the caller chooses the new report's
    /// Guid; it returns a ReportDto.
    /// </summary>
    Task<ReportDto> CloneReport(Guid sourceReportId, Guid cloneReportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// The four list methods share two optional filters, categoryName and name; both default to
    /// null, so a call with no arguments passes no filter values.
    /// </summary>
    Task<IReadOnlyList<ReportDto>> GetDefaultReports(string? categoryName = null, string? name = null,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ReportDto>> GetCustomReports(string? categoryName = null, string? name = null,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ReportDto>> GetFavoritesReports(
        string? categoryName = null, string? name = null, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ReportDto>> GetAllReports(string? categoryName = null, string? name = null,
        CancellationToken cancellationToken = default);

    Task<ReportDto> GetReport(Guid reportId, CancellationToken cancellationToken = default);
    Task<ReportDto> GetVatReviewReport(CancellationToken cancellationToken = default);
    Task<Stream> GetReportBody(Guid reportId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ReportLocalizationStringDto>> GetReportLocalizationStrings(Guid reportId, CancellationToken cancellationToken = default);
    Task<ReportVisibilityDto> GetReportVisibility(Guid reportId, CancellationToken cancellationToken = default);
    /// <summary>
    /// tenantIds is an array of tenant Guids, the same type CreateTenant in ITenantsService
    /// returns.
    /// </summary>
    Task MakeVisibleForTenants(Guid reportId, Guid[] tenantIds, CancellationToken cancellationToken = default);
    Task UnassignReport(Guid reportId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Group visibility is keyed by a string userGroupKey, not a Guid; SetGroupHiddenReports takes
    /// an array of report ids to hide for that key.
    /// </summary>
    Task<GroupReportVisibilityDto> GetGroupReportVisibility(string userGroupKey, CancellationToken cancellationToken = default);
    Task SetGroupHiddenReports(string userGroupKey, Guid[] hiddenReportIds, CancellationToken cancellationToken = default);
    Task UpdateDefaultLocalizationStringValues(string id, LocalizedStringDto dto, CancellationToken cancellationToken = default);
    Task UpdateCustomLocalizationStringValues(string id, LocalizedStringDto dto, CancellationToken cancellationToken = default);
    Task UpdateReportBody(Guid reportId, Stream stream, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ReportTypeDto>> GetReportTypes(CancellationToken cancellationToken = default);
    Task<Stream> ExportDefaultReports(CancellationToken cancellationToken = default);
    Task<Stream> ExportCustomReports(CancellationToken cancellationToken = default);
    Task<Stream> ExportAllCustomReports(CancellationToken cancellationToken = default);
    /// <summary>
    /// groupType is a nullable int, so the signature accepts null.
    /// </summary>
    Task<Stream> ExportCustomReportsByCategory(int? groupType, CancellationToken cancellationToken = default);
    Task<Stream> ExportCustomReportsById(Guid reportId, CancellationToken cancellationToken = default);
    /// <summary>
    /// The two import methods take a Stream, the same type the export methods return.
    /// </summary>
    Task ImportDefaultReports(Stream stream, CancellationToken cancellationToken = default);
    Task ImportCustomReports(Stream stream, CancellationToken cancellationToken = default);
    Task UpdateReportSettings(Guid reportId, ReportSettingsDto settings, CancellationToken cancellationToken = default);
    Task<ReportSettingsDto> GetReportSettings(Guid reportId, CancellationToken cancellationToken = default);
    Task RemoveReport(Guid reportId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<AdminReportDto>> GetAdminReports(CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes many report ids in one call, where RemoveReport takes one.
    /// </summary>
    Task BulkDeleteReports(Guid[] reportIds, CancellationToken cancellationToken = default);
    Task ResetStandardReports(CancellationToken cancellationToken = default);
}
