using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Retrieves the (difference:=in selected fiscal year but not in previous year) from the Postings table to highlight them when displaying in the client.
/// </summary>
[ApiExplorerSettings(GroupName = "VAT Control")]
public class GetVatDifferencePostingsController : ApiControllerBase
{
    /// <summary>
    ///     Retrieves the (difference:=in selected fiscal year but not in previous year) from the Postings table to highlight them when displaying in the client.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/vat/control/postings/difference")]
    public async Task<VatDifferencePostingsDto> Get(
        [FromQuery] DateOnly fiscalYearDateFrom,
        [FromQuery] DateOnly fiscalYearDateUntil,
        [FromQuery] DateOnly selectedPeriodDateFrom,
        [FromQuery] DateOnly selectedPeriodDateUntil,
        [FromQuery] IReadOnlyList<VatControlMessageEnum> highlightedMessages,
        CancellationToken cancellationToken)
    {
        // The highlighted messages come straight from the query string; with none given the list
        // may be empty.
        return await Module.Send(new GetVatDifferencePostingsQuery(fiscalYearDateFrom, fiscalYearDateUntil, selectedPeriodDateFrom, selectedPeriodDateUntil, highlightedMessages), cancellationToken);
    }
}

/// <summary>
/// HighlightedMessages defaults to null, so callers building the query without it must handle a
/// null list as well as an empty one.
/// </summary>
public record GetVatDifferencePostingsQuery(DateOnly FiscalYearDateFrom, DateOnly FiscalYearDateUntil, DateOnly SelectedPeriodDateFrom, DateOnly SelectedPeriodDateUntil, IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null) : QueryBase<VatDifferencePostingsDto>;
