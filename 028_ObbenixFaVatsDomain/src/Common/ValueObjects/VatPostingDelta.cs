/*
 * Pairs two read-only lists of VAT postings: the added ones and the deleted ones.
 */
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatPostingDelta(IReadOnlyList<VatPosting> AddedPosting, IReadOnlyList<VatPosting> DeletedPosting);
