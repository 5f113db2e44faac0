/*
 * Lets admins set which tenants see a report. The route's report id and the body's tenant ids go
 * into MakeVisibleForTenantsCommand, sent through Module, and the endpoint answers with an empty
 * 200.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

public class MakeVisibleForTenantsController : ApiControllerBase
{
	[Authorize(Policy = "AdminOnly")]
	[ApiExplorerSettings(GroupName = "Reports")]
	[HttpPost("/api/finance/v1/reporting/reports/{reportId}/visibility")]
	public async Task<ActionResult> Create(
		Guid reportId,
		ReportTenantsDto dto,
		CancellationToken cancellationToken)
	{
		await Module.Send(new MakeVisibleForTenantsCommand(reportId, dto.TenantIds), cancellationToken);
		return Ok();
	}
}

/// <summary>
/// Request body: an array of tenant ids, passed to the command as given.
/// </summary>
public record ReportTenantsDto(Guid[] TenantIds);
