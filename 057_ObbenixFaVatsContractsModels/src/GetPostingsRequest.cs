/*
 * Describes a postings query by tenant, an inclusive-named date range, arrays of VAT and account
 * ids, and a nullable rate; highlighted messages default to null.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Contracts.Models
{
    public record GetPostingsRequest(
        Guid TenantId,
        DateOnly DateFrom,
        DateOnly DateUntil,
        int[] VatIds,
        int[] AccountIds,
        decimal? Rate,
        IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null
    );
}
