/*
 * Reads a report's stored label JSON with Dapper and turns each entry's four language variants
 * into one text through ILocalizationService. The JSON has the same dictionary shape that
 * SaveReportStringsCommand writes, and it is keyed by the report id.
 */
using Dapper;
using FluentValidation;
using MediatR;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

public record GetLocalizedReportStringsQuery(Guid ReportId) : QueryBase<Dictionary<string, string>>;

/// <summary>
/// Has no rules, so every report id, including an empty Guid, reaches the handler.
/// </summary>
public sealed class GetLocalizedReportStringsQueryValidator : AbstractValidator<GetLocalizedReportStringsQuery>
{
  public GetLocalizedReportStringsQueryValidator()
  {
  }
}

internal sealed class GetLocalizedReportStringsQueryHandler : IRequestHandler<GetLocalizedReportStringsQuery, Dictionary<string, string>>
{
  private readonly ISqlConnectionFactory _sqlConnectionFactory;
  private readonly ILocalizationService _localizationService;

  public GetLocalizedReportStringsQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ILocalizationService localizationService)
  {
    _sqlConnectionFactory = sqlConnectionFactory;
    _localizationService = localizationService;
  }

  public async Task<Dictionary<string, string>> Handle(GetLocalizedReportStringsQuery request, CancellationToken cancellationToken)
  {
    var connection = _sqlConnectionFactory.GetOpenConnection();

    string sqlCommand = $"""
           SELECT Value FROM [reporting].ReportStrings WHERE Id = @ReportId 
           """;
    var sqlParameters = new { request.ReportId };

    // A report without saved labels yields no row, which returns an empty dictionary.
    var reportString = await connection.QuerySingleOrDefaultAsync<string>(new CommandDefinition(sqlCommand, sqlParameters, cancellationToken: cancellationToken));
    // A row whose Value is null is treated the same as a missing row.
    if (reportString is null)
    {
      return new Dictionary<string, string>();
    }
    // Keys are kept as stored. For example, an entry "title" with De, En, Fr and It texts becomes
    // "title" mapped to whatever Localize returns for that LocalizedString.
    return JsonSerializer.Deserialize<Dictionary<string, LocalizedStringDto>>(reportString)!
      .ToDictionary(
        x => x.Key,
        x => _localizationService.Localize(new LocalizedString(x.Value.De, x.Value.En, x.Value.Fr, x.Value.It)));
  }
}
