/*
 * Serves the default VAT control report on its own endpoint. The handler asks IReportsQuery for
 * reports of type Gl_Vat_Control that are flagged as default. It returns the first one found, and
 * if none match it throws NotFoundException instead of returning null.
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
using MediatR;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetVatReviewReportController : ApiControllerBase
{
	[Authorize]
	[ApiExplorerSettings(GroupName = "Reports")]
	[HttpGet("/api/finance/v1/reporting/reports/vat-review")]
	[ProducesResponseType(200, Type = typeof(ReportDto))]
	public async Task<ActionResult<ReportDto>> GetVatReview(CancellationToken token)
	{
		return await Module.Send(new GetVatReviewReportQuery(), token);
	}
}

public record GetVatReviewReportQuery : QueryBase<ReportDto>;
internal sealed class GetVatReviewReportQueryHandler : IRequestHandler<GetVatReviewReportQuery, ReportDto>
{
	private readonly IReportsQuery _reportsQuery;

	public GetVatReviewReportQueryHandler(IReportsQuery reportsQuery)
	{
		_reportsQuery = reportsQuery;
	}

	public async Task<ReportDto> Handle(GetVatReviewReportQuery request, CancellationToken cancellationToken)
	{
		// Filters on exactly one type id plus the default flag, so matches are limited to default
		// VAT control reports.
		var options = new ReportsQueryOptions
		{
			ReportTypes = new[] { ReportType.Gl_Vat_Control.Id },
			IsDefault = true
		};
		IReadOnlyList<ReportDto> reports = await _reportsQuery.GetReportsAsync(options, cancellationToken);
		
		// If several reports match, the first in IReportsQuery's order wins. An empty result turns
		// into NotFoundException.
		return reports.FirstOrDefault()
			?? throw new NotFoundException("VAT review report not found");
	}
}
