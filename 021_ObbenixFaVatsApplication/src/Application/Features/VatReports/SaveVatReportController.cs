/*
 * Authorized POST endpoint that copies the DTO's dates and subtract flag into a
 * SaveVatReportCommand, sends it through the module and returns the resulting Guid.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Modules.Balances.Application.Common;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

[ApiExplorerSettings(GroupName = "VAT Reports")]
public class SaveVatReportController : ApiControllerBase
{
    [Authorize]
    [HttpPost("/api/finance/v1/vat/reports")]
    public async Task<Guid> Post(
        SaveVatReportDto saveVatReportDto,
        CancellationToken cancellationToken)
    {
        // An omitted SubtractPreviousVatReports stays null in the command.
        return await Module.Send(new SaveVatReportCommand(
            saveVatReportDto.DateFrom,
            saveVatReportDto.DateUntil,
            saveVatReportDto.SubtractPreviousVatReports), cancellationToken);
    }
}
