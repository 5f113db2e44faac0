/*
 * Wraps the VAT postings returned for a postings query in a read-only list.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Vats.Contracts.Models
{
    public record GetPostingsResponse(
        IReadOnlyList<VatPosting> Postings
    );
}
