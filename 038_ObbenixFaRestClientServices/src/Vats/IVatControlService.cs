/*
 * Declares the asynchronous VAT control contract: a summary, the postings behind it, the
 * difference postings, the VAT date ranges within a span, and an export as a Stream. GetVatControl
 * and ExportVatControl take the same fiscal-year dates, optional selected period, currency code,
 * highlighted messages and period type, and the export adds a format.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

public interface IVatControlService
{
    /// <summary>
    /// The selected period dates are nullable here, while GetVatControlDifferencePostings requires
    /// them.
    /// </summary>
    Task<VatControlDto> GetVatControl(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly? selectedPeriodDateFrom,
        DateOnly? selectedPeriodDateUntil,
        string? currencyCode = null,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        VatPeriodType? selectedPeriodType = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Narrows the postings to one VAT id, one account id and one decimal rate within the date
    /// span.
    /// </summary>
    Task<IReadOnlyList<VatPosting>> GetVatControlPostings(
        DateOnly dateFrom,
        DateOnly dateUntil,
        int vatId,
        int accountId,
        decimal rate,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        CancellationToken cancellationToken = default);

    Task<VatDifferencePostingsDto> GetVatControlDifferencePostings(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly selectedPeriodDateFrom,
        DateOnly selectedPeriodDateUntil,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<VatDateRange>> GetVatDateRanges(
        DateOnly dateFrom,
        DateOnly dateUntil,
        CancellationToken cancellationToken = default);

    Task<Stream> ExportVatControl(
        DateOnly fiscalYearDateFrom,
        DateOnly fiscalYearDateUntil,
        DateOnly? selectedPeriodDateFrom,
        DateOnly? selectedPeriodDateUntil,
        VatControlExportFormat format,
        string? currencyCode = null,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages = null,
        VatPeriodType? selectedPeriodType = null,
        CancellationToken cancellationToken = default);
}
