/*
 * Defines the query record that carries the period, VAT, account, rate and highlight filters for
 * fetching VAT postings.
 */
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;
/// <summary>
/// VatIds and AccountIds are arrays, and the controller sends an empty AccountIds when no account
/// is given.
/// </summary>
public record GetVatPostingsQuery(
    DateOnly DateFrom,
    DateOnly DateUntil,
    int[] VatIds,
    int[] AccountIds,
    decimal? Rate,
    IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null
) : QueryBase<IReadOnlyList<VatPosting>>;
