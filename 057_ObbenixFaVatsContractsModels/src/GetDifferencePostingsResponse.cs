/*
 * Pairs the returned VAT postings, held as a read-only list, with a previous-periods range.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Vats.Contracts.Models
{
    public record GetDifferencePostingsResponse(
        IReadOnlyList<VatPosting> Postings,
        VatPreviousPeriodsRangeDto PreviousPeriodsRange
    );
}
