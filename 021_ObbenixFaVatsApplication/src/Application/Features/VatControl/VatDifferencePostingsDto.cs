/*
 * Bundles VAT postings with a previous-periods range into a single result object.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

public record VatDifferencePostingsDto(
    IReadOnlyList<VatPosting> Postings,
    VatPreviousPeriodsRangeDto PreviousPeriodsRange);
