/*
 * Deletes a saved VAT report by id through an HTTP DELETE endpoint. The controller wraps the route
 * id in a command and sends it through Module. The command requires the "vat.report.unlock"
 * permission, and its validator rejects Guid.Empty.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using FluentValidation;

[RequirePermission("vat.report.unlock")]
public record RemoveSavedVatReportCommand(Guid VatReportId) : CommandBase<Unit>;

public sealed class RemoveSavedVatReportCommandValidator : AbstractValidator<RemoveSavedVatReportCommand>
{
    public RemoveSavedVatReportCommandValidator(IStringLocalizer<RemoveSavedVatReportCommandValidator> localizer)
    {
        _ = RuleFor(v => v.VatReportId)
            .Must(vatReportId => vatReportId != Guid.Empty)
            .WithMessage(_ => localizer["VatReportId is required."]);
    }
}

[ApiExplorerSettings(GroupName = "VAT Reports")]
public class RemoveSavedVatReportController : Modules.Balances.Application.Common.ApiControllerBase
{
    [Authorize]
    [HttpDelete("/api/finance/v1/vat/reports/{reportId:guid}")]
    public async Task<ActionResult> Delete(Guid reportId, CancellationToken cancellationToken)
    {
        // The :guid route constraint keeps non-GUID segments from matching this action. An empty
        // 200 is returned once Send completes.
        await Module.Send(new RemoveSavedVatReportCommand(reportId), cancellationToken);
        return Ok();
    }
}
