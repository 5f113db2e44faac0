/*
 * Exposes an authorized GET endpoint that sends a GetVatReportXmlQuery for the report id in the
 * route to the module and returns the resulting VatReporXmltDto.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

[Authorize]
[ApiExplorerSettings(GroupName = "VAT Reports")]
public class GetVatReportXmlController : ApiControllerBase
{
    /// <summary>
    /// The route constraint accepts only a GUID report id.
    /// </summary>
    [HttpGet("/api/finance/v1/vat/reports/{reportId:guid}/xml")]
    public async Task<VatReporXmltDto> GetLocked(Guid reportId, CancellationToken cancellationToken)
    {
        return await Module.Send(new GetVatReportXmlQuery(reportId), cancellationToken);
    }
}

public record GetVatReportXmlQuery(Guid VatReportId) : QueryBase<VatReporXmltDto>;
