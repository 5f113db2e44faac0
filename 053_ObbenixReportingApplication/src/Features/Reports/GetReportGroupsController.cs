/*
 * Lists the report types a client can choose from. The GET endpoint sends an empty query through
 * Module, and its handler builds the list from the ReportType enumeration, with no database
 * access. Obsolete types are dropped, each remaining name is localized, and the list is sorted by
 * the translated text. Each entry pairs that text with the type's numeric Id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Reports;

public class GetReportGroupsController : ApiControllerBase
{
	[Authorize]
	[ApiExplorerSettings(GroupName = "Reports")]
	[HttpGet("/api/finance/v1/reporting/reports/types")]
	[ProducesResponseType(200, Type = typeof(IReadOnlyList<ReportTypeDto>))]
	public async Task<ActionResult<IReadOnlyList<ReportTypeDto>>> Get(CancellationToken cancellationToken)
	{
		// The handler's list goes back unchanged as the 200 body.
		IReadOnlyList<ReportTypeDto> reportGroupsQueryResult =
			await Module.Send(new GetReportTypesQuery(), cancellationToken);
		return Ok(reportGroupsQueryResult);
	}

	public record GetReportTypesQuery : QueryBase<IReadOnlyList<ReportTypeDto>>;

	internal sealed class GetReportGroupsQueryHandler : IRequestHandler<GetReportTypesQuery, IReadOnlyList<ReportTypeDto>>
	{
		/// <summary>
		/// Lookup keys are the ReportType.Name values, so those names must match the resource
		/// entries.
		/// </summary>
		private readonly IStringLocalizer _localizer;

		public GetReportGroupsQueryHandler(IStringLocalizer<GetReportGroupsQueryHandler> localizer)
		{
			_localizer = localizer;
		}

		public Task<IReadOnlyList<ReportTypeDto>> Handle(GetReportTypesQuery request, CancellationToken cancellationToken)
		{
			// Obsolete types are filtered out before localizing. Sorting runs after localizing, so
			// the order follows the current culture's translations: two types whose keys sort A
			// then B can come out B then A in another language.
			IReadOnlyList<ReportTypeDto> reportTypes = Enumeration<ReportType>.GetAll()
				.Where(x => !x.IsObsolete)
				.Select<ReportType, ReportTypeDto>(x => new ReportTypeDto(_localizer[x.Name], x.Id))
				.OrderBy(x => x.Name)
				.ToList();

			// All the work is synchronous, so the list is wrapped in a completed task.
			return Task.FromResult(reportTypes);
		}
	}

	/// <summary>
	/// Type carries ReportType.Id, not the localized name.
	/// </summary>
	public record ReportTypeDto(string Name, int Type);
}
