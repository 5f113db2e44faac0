/*
 * Lists the current tenant's report jobs for the calling user through a MediatR query handler.
 * Handle builds one SQL statement, appends optional favourite and attachment filters, and runs it
 * with Dapper. It then passes each row's text through OverviewItemFilter, and only rows that yield
 * a result become ReportJobDto items, in the order the query returned them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Dapper;

using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

#pragma warning disable SA1402 // File may only contain a single type
internal sealed class GetReportJobsQueryHandler :
    IRequestHandler<GetReportJobsQuery, List<ReportJobDto>>
{
    private readonly ITenantDbSqlConnectionFactory _sqlConnectionFactory;
    private readonly IExecutionContextAccessor _currentContextAccessor;
    private readonly ILocalizationService _localizationService;
    private readonly ICurrentTenantIdentityAccessor _accessor;
    public GetReportJobsQueryHandler(
        ITenantDbSqlConnectionFactory sqlConnectionFactory,
        IExecutionContextAccessor currentContextAccessor,
        ILocalizationService localizationService,
        ICurrentTenantIdentityAccessor accessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _currentContextAccessor = currentContextAccessor;
        _localizationService = localizationService;
        _accessor = accessor;
    }

    public async Task<List<ReportJobDto>> Handle(GetReportJobsQuery request, CancellationToken cancellationToken)
    {
        // Tenant and user come from the ambient context rather than the request, so the results
        // cover only the caller's tenant and the caller's own preferences.
        var tenantId = _accessor.TenantIdentity.InternalId;
        var userId = _currentContextAccessor.UserId;
        var connection = _sqlConnectionFactory.GetOpenConnection();

        // IsEmpty is 1 when the job has no ReportJobValues rows. When the user has no preference
        // row, the LEFT JOIN yields NULL and IsFavorite falls back to @IsFavoriteDefault (false).
        var query = @"
SELECT 
ReportJobs.Id, 
ReportJobs.Title,
ReportJobs.SubTitle,
ReportJobs.Description,
ReportJobs.Category,
(CAST (CASE 
	WHEN EXISTS(SELECT * FROM [tenant_reporting].[ReportJobValues] RJV WHERE RJV.ReportJobId = ReportJobs.Id) 
	THEN 0
	ELSE 1
END AS BIT)) AS IsEmpty,
IsNull(UserReportJobPreferences.IsFavorite, @IsFavoriteDefault) AS IsFavorite

FROM [tenant_reporting].ReportJobs AS ReportJobs 
LEFT JOIN [tenant_reporting].UserReportJobPreferences UserReportJobPreferences 
                    ON UserReportJobPreferences.ReportJobId = ReportJobs.Id AND UserReportJobPreferences.TenantId = @TenantId AND UserReportJobPreferences.UserId = @UserId

WHERE ReportJobs.TenantId = @tenantId";
        if (request.IsFavorites == true)
        {
            // Testing the joined column in WHERE also drops jobs with no preference row, because
            // NULL = 1 is not true.
            query += $" AND UserReportJobPreferences.IsFavorite = 1 ";
        }

        if (request.AttachmentId != null)
        {
            // Keeps only jobs with at least one value row that references the given attachment.
            query += $" AND EXISTS (SELECT 1 FROM [tenant_reporting].ReportJobValues RI WHERE RI.ReportJobId = ReportJobs.Id AND RI.AttachmentId = @AttachmentId) ";
        }

        // AttachmentId is always sent but is referenced only when the clause above was appended.
        // Buffered reads every row before the loop starts.
        var result = await connection.QueryAsync<dynamic>(new CommandDefinition(query, new
        {
            tenantId,
            userId,
            IsFavoriteDefault = false,
            AttachmentId = request.AttachmentId
        }, flags: CommandFlags.Buffered, cancellationToken: cancellationToken));

        var objectList = result.AsList();

        var overviewReportJobs = new List<ReportJobDto>();
        foreach (dynamic res in objectList)
        {
            // The casts give the call typed string arguments instead of dynamic ones.
            var text = OverviewItemFilter.LocalizeAndMatch(_localizationService, request.Category, request.Name, (string)res.Category, (string)res.Title, (string)res.SubTitle, (string)res.Description);
            // A null result leaves the job out of the list.
            if (text != null)
            {
                // Id and both flags come straight from the row, while the four text fields come
                // from the localized result.
                overviewReportJobs.Add(new ReportJobDto(res.Id, text.Title, text.SubTitle, text.Description, text.Category, res.IsEmpty, res.IsFavorite));
            }
        }

        return overviewReportJobs;
    }
}

#pragma warning restore SA1402 // File may only contain a single type
