using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Requests reach this action only when an Accept header names a supported type, a matching
/// wildcard, or nothing at all.
/// </summary>
[ApiExplorerSettings(GroupName = "VAT Control")]
public class ExportVatControlController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/vat/control/export")]
    public async Task<IActionResult> Get(
        [FromQuery] DateOnly fiscalYearDateFrom,
        [FromQuery] DateOnly fiscalYearDateUntil,
        [FromQuery] DateOnly? selectedPeriodDateFrom,
        [FromQuery] DateOnly? selectedPeriodDateUntil,
        [FromQuery] VatPeriodType? selectedPeriodType,
        [FromQuery] string currencyCode,
        [FromQuery] IReadOnlyList<VatControlMessageEnum> highlightedMessages,
        CancellationToken cancellationToken)
    {
        var format = VatControlExportFormatNegotiator.Resolve(Request.Headers.Accept);
        if (format is null)
        {
            // Requests that only carry media types this endpoint cannot produce
            // are answered with 406.
            return StatusCode(StatusCodes.Status406NotAcceptable);
        }

        // The format is resolved before dispatch, so the query is never sent for a request that
        // would end in 406.
        var file = await Module.Send(new ExportVatControlQuery(
            fiscalYearDateFrom,
            fiscalYearDateUntil,
            selectedPeriodDateFrom,
            selectedPeriodDateUntil,
            format.Value,
            currencyCode,
            // Preserve the nullable signal: pass null when the caller did not send the
            // parameter at all, so the query object records it as "unspecified".
            Request.Query.ContainsKey(nameof(highlightedMessages)) ? highlightedMessages : null,
            selectedPeriodType),
            cancellationToken);

        // The timestamp is UTC at second resolution, so two exports within the same second share a
        // file name.
        var fileName = $"VatControl_{DateTime.UtcNow:yyyyMMdd_HHmmss}.{file.FileExtension}";
        return File(file.Content, file.ContentType, fileName);
    }
}
