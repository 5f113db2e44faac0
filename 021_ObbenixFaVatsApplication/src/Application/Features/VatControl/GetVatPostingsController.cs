/*
 * Exposes an authorized GET endpoint that turns query-string filters into a GetVatPostingsQuery,
 * sends it through Module.Send and returns the resulting list of VAT postings. The single vatId
 * becomes a one-element VatIds array, and accountId becomes an empty array when absent or a
 * one-element array otherwise.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// highlightedMessages is passed on only when its key appears in the query string. An absent
/// parameter therefore reaches the query as null rather than as an empty list, keeping the two
/// cases apart.
/// </summary>
[ApiExplorerSettings(GroupName = "VAT Control")]
public class GetVatPostingsController : ApiControllerBase
{
    /// <summary>
    /// Returns the transactions that affect the VAT account(s) for given period and VAT codes
    /// and which represent potential errors
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/vat/control/postings")]
    public async Task<IReadOnlyList<VatPosting>> Get(
        [FromQuery] DateOnly from,
        [FromQuery] DateOnly until,
        [FromQuery] int vatId,
        [FromQuery] int? accountId,
        [FromQuery] decimal? rate,
        [FromQuery] IReadOnlyList<VatControlMessageEnum> highlightedMessages,
        CancellationToken cancellationToken
    ) => await Module.Send(new GetVatPostingsQuery(
            from,
            until,
            [vatId],
            accountId is null ? [] : [accountId.Value],
            rate,
            Request.Query.ContainsKey(nameof(highlightedMessages)) ? highlightedMessages : null
        ), cancellationToken);
}
