/*
 * Declares the asynchronous contract for fetching a VAT control report, its postings and its
 * difference postings; each call takes a request record and an optional cancellation token.
 */
using Obbenix.Fa.Vats.Contracts.Models;

namespace Obbenix.Fa.Vats.Contracts.Interfaces;

public interface IVatControlReportProvider
{
    Task<VatControlDto> GetVatControlAsync(
        VatControlRequest request,
        CancellationToken cancellationToken = default);

    Task<GetPostingsResponse> GetVatPostingsAsync(GetPostingsRequest request, CancellationToken cancellationToken = default);

    Task<GetDifferencePostingsResponse> GetVatDifferencePostingsAsync(
        GetDifferencePostingsRequest request,
        CancellationToken cancellationToken = default);
}
