/*
 * Exposes the VAT control view as an authorized HTTP GET endpoint. It binds the fiscal year, the
 * optional period, the currency and the message filters from the query string, and forwards them
 * as a GetVatControlQuery to the module.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

[ApiExplorerSettings(GroupName = "VAT Control")]
public class GetVatControlController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/vat/control")]
    public async Task<VatControlDto> Get(
        [FromQuery] DateOnly fiscalYearDateFrom,
        [FromQuery] DateOnly fiscalYearDateUntil,
        [FromQuery] DateOnly? selectedPeriodDateFrom,
        [FromQuery] DateOnly? selectedPeriodDateUntil,
        [FromQuery] VatPeriodType? selectedPeriodType,
        [FromQuery] string? currencyCode,
        [FromQuery] IReadOnlyList<VatControlMessageEnum>? highlightedMessages,
        CancellationToken cancellationToken)
    {
        // highlightedMessages is forwarded only when that key appears in the query string. Without
        // the key the query gets null, whatever the binder produced, while a present key passes
        // the bound list on.
        return await Module.Send(
            new GetVatControlQuery(
                fiscalYearDateFrom,
                fiscalYearDateUntil,
                selectedPeriodDateFrom,
                selectedPeriodDateUntil,
                currencyCode,
                Request.Query.ContainsKey("highlightedMessages") ? highlightedMessages : null,
                selectedPeriodType),
            cancellationToken);
    }
}
