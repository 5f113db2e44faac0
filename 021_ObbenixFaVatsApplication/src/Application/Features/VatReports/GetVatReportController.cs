/*
 * Exposes HTTP GET endpoints that turn query-string or route values into a GetVatReportQuery, hand
 * it to Module.Send and return its VatReportDto.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

using Common.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.Modules.Balances.Application.Common;

[Authorize]
[ApiExplorerSettings(GroupName = "VAT Reports")]
public class GetVatReportController : ApiControllerBase
{
    /// <summary>
    /// Both routes bind to this action. A missing withHtml becomes false,
    /// subtractPreviousVatReports stays nullable, and the report id is null.
    /// </summary>
    [HttpGet("/api/finance/v1/vat/reports/unlocked")]
    [HttpGet("/api/finance/v1/vat/reports")]
    public async Task<VatReportDto> Get([FromQuery] DateOnly from, [FromQuery] DateOnly until, [FromQuery] bool? withHtml, [FromQuery] bool? subtractPreviousVatReports, CancellationToken cancellationToken)
        => await Module.Send(new GetVatReportQuery(from, until, withHtml ?? false, null, subtractPreviousVatReports), cancellationToken);

    /// <summary>
    /// The guid constraint lets only a parseable Guid segment reach this action, and both dates are
    /// passed as null.
    /// </summary>
    [HttpGet("/api/finance/v1/vat/reports/{reportId:guid}")]
    public async Task<VatReportDto> GetLocked(Guid reportId, [FromQuery] bool? withHtml, CancellationToken cancellationToken)
        => await Module.Send(new GetVatReportQuery(null, null, withHtml ?? false, reportId), cancellationToken);
}

[RequirePermission("vat.report.return")]
public record GetVatReportQuery(DateOnly? DateFrom, DateOnly? DateUntil, bool WithHtml, Guid? VatReportId, bool? SubtractPreviousVatReports = null) : QueryBase<VatReportDto>;
