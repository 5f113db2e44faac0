/*
 * Reads, saves, exports and deletes VAT reports over the shared RestApiClient. Unlocked reports
 * are fetched by date range through query strings, and withHtml chooses whether markup is
 * requested. Saved reports are addressed by the Guid that SaveVatReport returns. Overloads without
 * the subtract flag pass null, which leaves that query parameter out of the request. The flag's
 * text comes from ToSubtractPreviousVatReportsQuery.
 */
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Dto;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

internal class VatReportService : IVatReportService
{
    private readonly RestApiClient _restClient;

    internal VatReportService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<VatReportDto> GetVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        return GetVatReport(dateFrom, dateUntil, subtractPreviousVatReports: null, cancellationToken);
    }

    public Task<VatReportDto> GetVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports, CancellationToken cancellationToken)
    {
        // Both dates are formatted year-month-day with zero padding. The interpolated bool renders
        // as False, capitalised, unlike the helper's lowercase value. When the helper's text is
        // not empty it starts with &, so it can follow directly.
        return _restClient.GetAsync<VatReportDto>($"{ObbenixRoutes.Vat.Reports.Unlocked.Client()}?from={dateFrom.ToString("yyyy-MM-dd")}&until={dateUntil.ToString("yyyy-MM-dd")}&withHtml={false}{ToSubtractPreviousVatReportsQuery(subtractPreviousVatReports)}", cancellationToken);
    }

    public async Task<IReadOnlyList<VatReportItem>> GetVatReports(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        // The periods request is awaited first. Then the regular Periods are placed ahead of
        // CustomPeriods in one new list.
        VatReportListDto vatReportList = await GetVatReportPeriods(dateFrom, dateUntil, cancellationToken);
        return vatReportList.Periods.Concat(vatReportList.CustomPeriods).ToList();
    }

    public Task<VatReportListDto> GetVatReportPeriods(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<VatReportListDto>($"{ObbenixRoutes.Vat.Reports.Periods.Client()}?from={dateFrom.ToString("yyyy-MM-dd")}&until={dateUntil.ToString("yyyy-MM-dd")}", cancellationToken);
    }

    public Task<VatReportDto> GetHtmlVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        return GetHtmlVatReport(dateFrom, dateUntil, subtractPreviousVatReports: null, cancellationToken);
    }

    public Task<VatReportDto> GetHtmlVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports, CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<VatReportDto>($"{ObbenixRoutes.Vat.Reports.Unlocked.Client()}?from={dateFrom.ToString("yyyy-MM-dd")}&until={dateUntil.ToString("yyyy-MM-dd")}&withHtml={true}{ToSubtractPreviousVatReportsQuery(subtractPreviousVatReports)}", cancellationToken);
    }

    public Task<Guid> SaveVatReport(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        return SaveVatReport(dateFrom, dateUntil, subtractPreviousVatReports: null, cancellationToken);
    }

    public Task<Guid> SaveVatReport(DateOnly dateFrom, DateOnly dateUntil, bool? subtractPreviousVatReports, CancellationToken cancellationToken)
    {
        // Here the flag travels in the request body instead of the query string, and null is sent
        // too. The returned Guid identifies the saved report for the by-id, XML and delete calls
        // below.
        return _restClient.PostWithResultAsync<SaveVatReportDto, Guid>(ObbenixRoutes.Vat.Reports.Base.Client(), new SaveVatReportDto(dateFrom, dateUntil, subtractPreviousVatReports), cancellationToken);
    }

    public Task<VatReportDto> GetLockedHtmlVatReport(Guid vatReportId, CancellationToken cancellationToken)
    {
        // Unlike the date-range calls, this one names the report by id and always requests HTML,
        // sent as True.
        return _restClient.GetAsync<VatReportDto>($"{ObbenixRoutes.Vat.Reports.ById.Client(vatReportId)}?withHtml={true}", cancellationToken);
    }

    public Task<VatReporXmltDto> GetVatReportXml(Guid vatReportId, CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<VatReporXmltDto>(ObbenixRoutes.Vat.Reports.Xml.Client(vatReportId), cancellationToken);
    }

    public Task RemoveVatReport(Guid vatReportId, CancellationToken cancellationToken)
    {
        return _restClient.DeleteAsync(ObbenixRoutes.Vat.Reports.Delete.Client(vatReportId), cancellationToken);
    }

    private static string ToSubtractPreviousVatReportsQuery(bool? subtractPreviousVatReports)
    {
        // Example: null gives an empty string, so no parameter is added. true gives
        // "&subtractPreviousVatReports=true", lowercased by ToLowerInvariant from Boolean's
        // "True".
        if (!subtractPreviousVatReports.HasValue)
        {
            return string.Empty;
        }

        return $"&subtractPreviousVatReports={subtractPreviousVatReports.Value.ToString().ToLowerInvariant()}";
    }
}
