/*
 * Builds query-string URLs for the VAT control endpoints and sends them as GET requests through
 * the shared RestApiClient. Results come back as deserialised JSON, or, for exports, as the raw
 * body stream. Dates are written as yyyy-MM-dd. highlightedMessages follows one rule everywhere:
 * null leaves the parameter out, an empty collection sends it with an empty value, and otherwise
 * each message adds its own repeated parameter. GetVatControl and ExportVatControl share
 * BuildVatControlQuery, so both send the same filters to different routes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

internal class VatControlService : IVatControlService
{
    private readonly RestApiClient _restClient;

    internal VatControlService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<VatControlDto> GetVatControl(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly? selectedPeriodDateFrom,
        DateOnly? selectedPeriodDateUntil,
        string? currencyCode = null,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        VatPeriodType? selectedPeriodType = null,
        CancellationToken cancellationToken = default)
    {
        // A null route becomes an empty string, so the query then resolves against the client's
        // base address alone.
        string path = BuildVatControlQuery(
            ObbenixRoutes.Vat.Control.Base.Client() ?? "",
            fiscalYearDateFrom,
            fiscalYearDateUntil,
            selectedPeriodDateFrom,
            selectedPeriodDateUntil,
            currencyCode,
            highlightedMessages,
            selectedPeriodType);
        return _restClient.GetAsync<VatControlDto>(path, cancellationToken);
    }

    public Task<IReadOnlyList<VatPosting>> GetVatControlPostings(
        DateOnly dateFrom,
        DateOnly dateUntil,
        int vatId,
        int accountId,
        decimal rate,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        CancellationToken cancellationToken = default)
    {
        // The rate uses the invariant culture, so 7.7 is sent as 7.7 and not 7,7 under a
        // comma-decimal culture.
        string path = $"{ObbenixRoutes.Vat.Control.Postings.Client()}?from={dateFrom:yyyy-MM-dd}&until={dateUntil:yyyy-MM-dd}&vatId={vatId}&accountId={accountId}&rate={rate.ToString(CultureInfo.InvariantCulture)}";
        if (highlightedMessages is not null)
        {
            // An empty collection still sends the key with no value, which the server receives
            // differently from an omitted key.
            if (highlightedMessages.Count == 0)
                path += "&highlightedMessages=";
            else
                foreach (VatControlMessageEnum message in highlightedMessages)
                    path += $"&highlightedMessages={Uri.EscapeDataString(message.ToString())}";
        }
        return _restClient.GetAsync<IReadOnlyList<VatPosting>>(path, cancellationToken);
    }

    public Task<VatDifferencePostingsDto> GetVatControlDifferencePostings(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly selectedPeriodDateFrom,
        DateOnly selectedPeriodDateUntil,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        CancellationToken cancellationToken = default)
    {
        // All four dates are required here, whereas in BuildVatControlQuery the selected period is
        // optional.
        string path = $"{ObbenixRoutes.Vat.Control.DiffPostings.Client()}?fiscalYearDateFrom={fiscalYearDateFrom:yyyy-MM-dd}&fiscalYearDateUntil={fiscalYearDateUntil:yyyy-MM-dd}&selectedPeriodDateFrom={selectedPeriodDateFrom:yyyy-MM-dd}&selectedPeriodDateUntil={selectedPeriodDateUntil:yyyy-MM-dd}";
        if (highlightedMessages is not null)
        {
            if (highlightedMessages.Count == 0)
                path += "&highlightedMessages=";
            else
                foreach (VatControlMessageEnum message in highlightedMessages)
                    path += $"&highlightedMessages={Uri.EscapeDataString(message.ToString())}";
        }
        return _restClient.GetAsync<VatDifferencePostingsDto>(path, cancellationToken);
    }

    public Task<IReadOnlyList<VatDateRange>> GetVatDateRanges(DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken = default)
        => _restClient.GetAsync<IReadOnlyList<VatDateRange>>($"vat/control/ranges?from={dateFrom:yyyy-MM-dd}&until={dateUntil:yyyy-MM-dd}", cancellationToken);

    public Task<Stream> ExportVatControl(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly? selectedPeriodDateFrom,
        DateOnly? selectedPeriodDateUntil,
        VatControlExportFormat format,
        string? currencyCode = null,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        VatPeriodType? selectedPeriodType = null,
        CancellationToken cancellationToken = default)
    {
        string path = BuildVatControlQuery(
            ObbenixRoutes.Vat.Control.Export.Client() ?? "",
            fiscalYearDateFrom,
            fiscalYearDateUntil,
            selectedPeriodDateFrom,
            selectedPeriodDateUntil,
            currencyCode,
            highlightedMessages,
            selectedPeriodType);
        // The Accept type follows the format; an unknown format throws ArgumentOutOfRangeException
        // before any request is sent.
        return _restClient.GetStreamAsync(path, AcceptMediaTypeFor(format), cancellationToken);
    }

    private static string BuildVatControlQuery(
        string path,
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly? selectedPeriodDateFrom,
        DateOnly? selectedPeriodDateUntil,
        string? currencyCode,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages,
        VatPeriodType? selectedPeriodType)
    {
        string query = $"{path}?fiscalYearDateFrom={fiscalYearDateFrom:yyyy-MM-dd}&fiscalYearDateUntil={fiscalYearDateUntil:yyyy-MM-dd}";
        // The selected period is sent only when both ends are given; a single end is dropped.
        if (selectedPeriodDateFrom.HasValue && selectedPeriodDateUntil.HasValue)
            query += $"&selectedPeriodDateFrom={selectedPeriodDateFrom:yyyy-MM-dd}&selectedPeriodDateUntil={selectedPeriodDateUntil:yyyy-MM-dd}";
        if (selectedPeriodType.HasValue)
            query += $"&selectedPeriodType={Uri.EscapeDataString(selectedPeriodType.Value.ToString())}";
        // A null or whitespace currency leaves the parameter out.
        if (!string.IsNullOrWhiteSpace(currencyCode))
            query += $"&currencyCode={Uri.EscapeDataString(currencyCode)}";
        if (highlightedMessages is not null)
        {
            if (highlightedMessages.Count == 0)
                query += "&highlightedMessages=";
            else
                foreach (VatControlMessageEnum message in highlightedMessages)
                    query += $"&highlightedMessages={Uri.EscapeDataString(message.ToString())}";
        }
        return query;
    }

    /// <summary>
    /// Maps each export format to the Accept header that requests that representation.
    /// </summary>
    private static string AcceptMediaTypeFor(VatControlExportFormat format) => format switch
    {
        VatControlExportFormat.Json => "application/json",
        VatControlExportFormat.Xml => "application/xml",
        VatControlExportFormat.Csv => "text/csv",
        _ => throw new ArgumentOutOfRangeException(nameof(format), format, null)
    };
}
