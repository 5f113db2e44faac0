/*
 * Declares the VAT report contract: listing reports and their periods for a date span, building a
 * report as data or as HTML, reading a saved report's XML or locked HTML by Guid, saving a report,
 * and removing one.
 */
namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// Service for managing VAT reports
/// </summary>
public interface IVatReportService
{
    Task<IReadOnlyList<VatReportItem>> GetVatReports(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default);
    Task<VatReportListDto> GetVatReportPeriods(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default);
    /// <summary>
    /// GetVatReport, GetHtmlVatReport and SaveVatReport each have two overloads, and the second
    /// adds a nullable subtractPreviousVatReports flag that defaults to null.
    /// </summary>
    Task<VatReportDto> GetVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default);
    Task<VatReportDto> GetVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports = null, CancellationToken cancellationToken = default);
    Task<VatReportDto> GetHtmlVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default);
    Task<VatReportDto> GetHtmlVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports = null, CancellationToken cancellationToken = default);
    Task<VatReporXmltDto> GetVatReportXml(Guid vatReportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the date-based methods, this method, GetVatReportXml and RemoveVatReport identify a
    /// report by Guid, the type SaveVatReport returns.
    /// </summary>
    Task<VatReportDto> GetLockedHtmlVatReport(Guid vatReportId, CancellationToken cancellationToken = default);
    Task<Guid> SaveVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default);
    Task<Guid> SaveVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports = null, CancellationToken cancellationToken = default);
    Task RemoveVatReport(Guid vatReportId, CancellationToken cancellationToken = default);
}
