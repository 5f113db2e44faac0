/*
 * Exposes an authorized GET endpoint that lists a report's presets with their localized names. The
 * controller takes the report id from the route and the tenant from the execution context, builds
 * the query and passes it to Module.Send. The validator rejects an empty report id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using FluentValidation;

namespace Obbenix.Reporting.Application.Features.Presets;

public record ReportPresetNameWithIdDto(Guid PresetId, LocalizedStringDto Name);
public record GetLocalizedPresetsNamesForReportQuery(Guid TenantId, Guid ReportId) : QueryBase<List<ReportPresetNameWithIdDto>>;


public sealed class
    GetLocalizedPresetsNamesForReportValidator : AbstractValidator<GetLocalizedPresetsNamesForReportQuery>
{
    public GetLocalizedPresetsNamesForReportValidator()
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
    }
}

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class GetLocalizedPresetsNamesForReportController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/reports/{reportId}/presets/localized-names")]
    public async Task<ActionResult<List<ReportPresetNameWithIdDto>>> GetLocalizedPresetsNamesForReport(Guid reportId, CancellationToken cancellationToken)
    {
        // The tenant comes from ExecutionContext rather than from the request, so the caller only
        // names the report.
        return await Module.Send(new GetLocalizedPresetsNamesForReportQuery(ExecutionContext.TenantId, reportId), cancellationToken);
    }
}
