/*
 * Loads the localization strings attached to one report and returns each string id with its value.
 * The handler opens a connection from the factory and runs one SQL query through Dapper. It then
 * maps each dynamic row to a DTO, using the string id itself when no stored value is found.
 */
using Dapper;
using MediatR;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Reports;

internal sealed class GetLocalizationStringValueQueryHandler : IRequestHandler<GetLocalizationStringValueQuery, List<ReportLocalizationStringDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetLocalizationStringValueQueryHandler(ISqlConnectionFactory sqlConnectionFactory, IStringLocalizer<GetLocalizationStringValueQueryValidator> localizer)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<List<ReportLocalizationStringDto>> Handle(GetLocalizationStringValueQuery request, CancellationToken cancellationToken)
    {
        using IDbConnection connection = _sqlConnectionFactory.GetOpenConnection();

        // The LEFT JOIN keeps every localization of the report even when no value row matches. A
        // value row counts only if its IsDefault flag equals the report's own IsDefault flag.
        string query = @"
SELECT
    L.ReportLocalizationStringId, 
    LV.Value 
FROM [reporting].[ReportLocalizations] AS L
INNER JOIN [reporting].Reports R ON R.Id = L.ReportId 
LEFT JOIN [reporting].[ReportLocalizationStringValue]  LV 
    ON L.ReportLocalizationStringId = LV.ReportLocalizationStringId AND LV.IsDefault = R.IsDefault
WHERE L.ReportId = @reportId
";

        // The report id travels as the @reportId parameter, and the token inside CommandDefinition
        // lets the query be cancelled.
        IEnumerable<dynamic> results = await connection.QueryAsync(new CommandDefinition(query, new { reportId = request.ReportId }, cancellationToken: cancellationToken));

        // A null Value, from an unmatched join or a stored null, falls back to a DTO built from
        // the id. For example, id "Title" with no value gets a DTO made from the string "Title".
        return results.Select(l => new ReportLocalizationStringDto(l.ReportLocalizationStringId,
            l.Value is not null ? LocalizedStringSerializer.DeserializeDto(l.Value) : LocalizedStringDto.FromString(l.ReportLocalizationStringId))).ToList();
    }
}

public record ReportLocalizationStringDto(string Id, LocalizedStringDto Value);
