/*
 * Exposes a PUT endpoint that renames a report preset. It packs the route ids, the localized name
 * from the body and the current tenant id into a command, sends it through the module and answers
 * 200 OK once the send completes.
 */
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class RenameReportPresetController : ApiControllerBase
{
    [HttpPut("/api/finance/v1/reporting/reports/{reportId}/presets/{presetId}")]
    public async Task<ActionResult> Rename(Guid reportId, Guid presetId, [FromBody] LocalizedStringDto name, CancellationToken cancellationToken)
    {
        // The tenant id comes from the execution context rather than from the route or the body.
        await Module.Send(new RenameReportPresetCommand(ExecutionContext.TenantId, reportId, presetId, name), cancellationToken);
        return Ok();
    }
}


public record RenameReportPresetCommand(Guid TenantId, Guid ReportId, Guid PresetId, LocalizedStringDto NewName)
    : TenantCommandBase(TenantId);

public sealed class RenameReportPresetCommandValidator : AbstractValidator<RenameReportPresetCommand>
{
    public RenameReportPresetCommandValidator()
    {
        // NotEmpty fails for Guid.Empty; NewName has no rule here.
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
        RuleFor(x => x.PresetId).NotEmpty().WithMessage("PresetId is required");
    }
}
