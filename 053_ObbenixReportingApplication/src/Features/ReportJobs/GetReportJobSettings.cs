/*
 * Serves report job settings for the current tenant, either one job by id or every job. Both
 * endpoints send a GetReportJobSettingsQuery through Module.Send. The validator requires an id
 * only when not all records are asked for. The handler builds a tenant-filtered SQL query, adding
 * an id filter in single mode. It maps each dynamic row into a ReportJobSettingsDto by
 * deserializing the four localized text columns. The single endpoint turns an empty result into
 * 404 and otherwise returns the first element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

#region Endpoint

public class GetReportJobSettingsController : ApiControllerBase
{
    #region Get Report by id

    /// <summary>
    /// Get the report job settings by id
    /// </summary>
    [ApiExplorerSettings(GroupName = "Report Jobs")]
    [ProducesResponseType(typeof(ReportJobSettingsDto), 200)]
    [ProducesResponseType(404)]
    [HttpGet("/api/finance/v1/reporting/report-jobs/{reportJobId}/settings")]
    public async Task<ActionResult<ReportJobSettingsDto>> Get(Guid reportJobId, CancellationToken token)
    {
        List<ReportJobSettingsDto> reports =
            await Module.Send(new GetReportJobSettingsQuery(reportJobId), token);

        // An empty list means no row matched both the tenant and the id. The handler caps single
        // lookups at one element, so index 0 is the only candidate.
        if (reports is null || reports.Count == 0)
        {
            return NotFound();
        }

        return reports[0];
    }

    #endregion

    #region Get All Report Jobs 

    /// <summary>
    /// Get All Report Jobs
    /// </summary>
    [ApiExplorerSettings(GroupName = "Report Jobs")]
    [ProducesResponseType(typeof(List<ReportJobSettingsDto>), 200)]
    [HttpGet("/api/finance/v1/reporting/report-jobs/settings")]
    public async Task<ActionResult<List<ReportJobSettingsDto>>> GetAll(CancellationToken token)
    {
        // The id is null here, which passes validation only because AllRecords is true and the id
        // rule is then skipped.
        return await Module.Send(new GetReportJobSettingsQuery(null, AllRecords: true), token);
    }

    #endregion
}

#endregion

#region Query

[RequirePermission("reporting.reportjobs.properties")]
public record GetReportJobSettingsQuery(Guid? ReportJobId, bool AllRecords = false)
    : QueryBase<List<ReportJobSettingsDto>>;

public sealed class GetReportSettingsQueryValidator : AbstractValidator<GetReportJobSettingsQuery>
{
    public GetReportSettingsQueryValidator(IStringLocalizer<GetReportSettingsQueryValidator> localizer)
    {
        // NotEmpty on a Guid? fails for both null and the default Guid, but only for single-id
        // lookups.
        RuleFor(x => x.ReportJobId)
            .NotEmpty().WithMessage(x => localizer["ReportJobId is required"])
            .When(x => !x.AllRecords);
    }
}

#endregion

#region Handler

internal sealed class GetReportNameQueryHandler(
    ITenantDbSqlConnectionFactory sqlConnectionFactory,
    ICurrentTenantIdentityAccessor accessor)
    : IRequestHandler<GetReportJobSettingsQuery, List<ReportJobSettingsDto>>
{
    #region Query

    /// <summary>
    /// This is only the SELECT and FROM part; Handle appends the WHERE clause at run time.
    /// </summary>
    private const string queryString = @"SELECT
            [ReportJobs].[id] AS Id,
            [ReportJobs].[Title],[ReportJobs].[SubTitle],[ReportJobs].[Description], [ReportJobs].[Category]
            FROM [tenant_reporting].[ReportJobs] AS [ReportJobs] ";

    #endregion

    #region Handle

    public async Task<List<ReportJobSettingsDto>> Handle(GetReportJobSettingsQuery request,
        CancellationToken cancellationToken)
    {
        // The tenant comes from the current identity rather than the request, so callers cannot
        // read another tenant's rows.
        var tenantId = accessor.TenantIdentity.InternalId;
        IDbConnection currentDbConnection = sqlConnectionFactory.GetOpenConnection();

        var sql = queryString;
        object? parameters = null;

        // The tenant filter is added in both modes, so even the all-records query stays scoped to
        // one tenant.
        sql += $" WHERE ReportJobs.TenantId = @tenantId";

        // The anonymous parameter object must supply every placeholder in sql: single mode needs
        // both tenantId and reportJobId, while all mode needs only tenantId.
        if (!request.AllRecords)
        {
            sql += $" AND ReportJobs.Id = @reportJobId";
            parameters = new
            {
                tenantId = tenantId,
                reportJobId = request.ReportJobId
            };
        }
        else
        {
            parameters = new
            {
                tenantId = tenantId
            };
        }

        // Rows come back as dynamic, so the SQL aliases such as Id become the member names read in
        // the mapping below.
        var dbDtos = await currentDbConnection.QueryAsync<dynamic>(new CommandDefinition(
            sql,
            parameters: parameters,
            cancellationToken: cancellationToken));

        if (dbDtos is null)
        {
            return new List<ReportJobSettingsDto>();
        }

        // The four text columns hold serialized localized strings, and each one is deserialized
        // separately into the DTO.
        var resultDtos =
            dbDtos.Select(reportJob => new ReportJobSettingsDto(
                reportJob.Id,
                Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedStringSerializer.DeserializeDto(reportJob
                    .Title),
                Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedStringSerializer.DeserializeDto(reportJob
                    .SubTitle),
                Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedStringSerializer.DeserializeDto(reportJob
                    .Description),
                Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedStringSerializer.DeserializeDto(reportJob
                    .Category)
            )).ToList();

        // Take(1) keeps the single-id result to at most one element even if several rows share the
        // id.
        return request.AllRecords ? resultDtos : resultDtos.Take(1).ToList();
    }

    #endregion
}

#endregion
