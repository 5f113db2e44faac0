/*
 * Serves an authorized GET endpoint. It reads a from/until date range from the query string and
 * sends it as a GetVatReportListQuery through Module.Send. It returns the regular and custom VAT
 * report periods for that range.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

[ApiExplorerSettings(GroupName = "VAT Reports")]
public class GetVatReportListController : ApiControllerBase
{
    [Authorize]
    [HttpGet("/api/finance/v1/vat/reports/periods")]
    public async Task<VatReportListDto> Get(
        [FromQuery] DateOnly from,
        [FromQuery] DateOnly until,
        CancellationToken cancellationToken)
        => await Module.Send(new GetVatReportListQuery(from, until), cancellationToken);
}

public record VatReportListDto(IReadOnlyList<VatReportItem> Periods, IReadOnlyList<VatReportItem> CustomPeriods);
