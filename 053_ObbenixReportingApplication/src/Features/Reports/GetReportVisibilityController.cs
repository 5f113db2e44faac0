/*
 * Returns, to admins only, the tenants a report is visible to. The route's report id travels in a
 * query, and a validator rule rejects an empty Guid. The handler first checks the report exists in
 * the reporting.Reports table through a Dapper count and throws InvalidReportIdException if not.
 * The tenant ids then come from a visibility cache, not from the database. The response repeats
 * the report id next to that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Dapper;
using FluentValidation;
using MediatR;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetReportVisibilityController : ApiControllerBase
{
	[Authorize(Policy = "AdminOnly")]
	[ApiExplorerSettings(GroupName = "Reports")]
	[HttpGet("/api/finance/v1/reporting/reports/{reportId}/visibility")]
	[ProducesResponseType(200, Type = typeof(ReportVisibilityDto))]
	public async Task<ActionResult<ReportVisibilityDto>> Get(
		Guid reportId,
		CancellationToken token)
	{
		// ActionResult<T> converts the returned DTO into a 200 response.
		return await Module.Send(new GetReportVisibilityQuery(reportId), token);
	}
}

public record GetReportVisibilityQuery(Guid ReportId) : QueryBase<ReportVisibilityDto>;

public sealed class GetReportVisibilityValidator : AbstractValidator<GetReportVisibilityQuery>
{
	public GetReportVisibilityValidator(IStringLocalizer<GetReportVisibilityValidator> localizer)
	{
		// For a Guid, NotEmpty fails only on Guid.Empty; any other value passes even if no report
		// has it.
		RuleFor(x => x.ReportId)
			.NotEmpty()
			.WithMessage(x => localizer["ReportId is required"]);
	}
}

internal sealed class GetReportVisibilityQueryHandler : IRequestHandler<GetReportVisibilityQuery, ReportVisibilityDto>
{
	private ISqlConnectionFactory _sqlConnectionFactory;
	/// <summary>
	/// The existence check reads the database, but the tenant list comes from this cache.
	/// </summary>
	private IReportVisibilityCache _visibilityCache;

	public GetReportVisibilityQueryHandler(
		ISqlConnectionFactory sqlConnectionFactory,
		IReportVisibilityCache visibilityCache)
	{
		_sqlConnectionFactory = sqlConnectionFactory;
		_visibilityCache = visibilityCache;
	}

	public async Task<ReportVisibilityDto> Handle(GetReportVisibilityQuery request, CancellationToken cancellationToken)
	{
		// Runs before the cache lookup, so an unknown id ends in an exception rather than in a
		// DTO.
		await EnsureReportExistsAsync(request.ReportId, cancellationToken);
		// ToList materializes the cache's sequence into the List<Guid> that the DTO requires.
		var visibleTenantList = _visibilityCache.GetVisibleTenants(request.ReportId).ToList();
		return new ReportVisibilityDto(request.ReportId, visibleTenantList);
	}

	private async Task EnsureReportExistsAsync(Guid reportId, CancellationToken cancellationToken)
	{
		var con = _sqlConnectionFactory.GetOpenConnection();
		// reportId is bound as a parameter from the anonymous object. COUNT(1) returns 0 rather
		// than no row when nothing matches.
		var commandDefinition = new CommandDefinition(
			@"SELECT COUNT(1) FROM [reporting].[Reports] WHERE Id = @reportId",
			new { reportId },
			cancellationToken: cancellationToken);
		int count = await con.ExecuteScalarAsync<int>(commandDefinition);

		if (count == 0)
			throw new InvalidReportIdException($"Report with id {reportId} does not exist");
	}
}

/// <summary>
/// ReportId is nullable in the contract, though this handler always fills it.
/// </summary>
public record ReportVisibilityDto(Guid? ReportId, List<Guid> VisibleForTenantList);
