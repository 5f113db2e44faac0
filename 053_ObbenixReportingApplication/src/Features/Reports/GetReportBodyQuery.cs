/*
 * Defines the query, validation and Dapper handler that load one report's body bytes by id and
 * unpack them into a ReportBodyDto, or return null when no row matches.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

[RequirePermission("reporting.reports.open")]
public record GetReportBodyQuery(Guid ReportId) : QueryBase<ReportBodyDto>;

/// <summary>
/// Rejects Guid.Empty with a localized message.
/// </summary>
public sealed class GetReportBodyQueryValidator : AbstractValidator<GetReportBodyQuery>
{
    public GetReportBodyQueryValidator(IStringLocalizer<GetReportBodyQueryValidator> localizer) =>
        RuleFor(x => x.ReportId).NotEmpty().WithMessage(x => localizer["ReportId is required"]);
}

internal sealed class GetReportBodyQueryHandler : IRequestHandler<GetReportBodyQuery, ReportBodyDto>
{
    private const string queryString = @"SELECT [ReportBody].[Data] AS Data FROM [reporting].[ReportBody] AS [ReportBody] WHERE [ReportBody].ReportId = @reportID";
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetReportBodyQueryHandler(ISqlConnectionFactory sqlConnectionFactory)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<ReportBodyDto> Handle(GetReportBodyQuery request, CancellationToken cancellationToken)
    {
        // QuerySingleOrDefaultAsync yields null when there is no row and throws if more than one
        // ReportBody row shares the id.
        byte[] data = await _sqlConnectionFactory.GetOpenConnection()
            .QuerySingleOrDefaultAsync<byte[]>(new CommandDefinition(queryString, new {reportID = request.ReportId}, cancellationToken: cancellationToken));

        // Null is passed back unchanged so the controller can answer 404; stored bytes go through
        // ByteZipArchive.Unzip before they reach the caller.
        return data != null ? new ReportBodyDto(ByteZipArchive.Unzip(data)) : null;
    }
}
