/*
 * Loads the label JSON stored for one report and deserializes it back into a dictionary of
 * LocalizedStringDto without localizing it, so callers see all four language texts.
 */
using Dapper;
using FluentValidation;
using MediatR;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportStrings;

public record GetReportStringsQuery(Guid ReportId) : QueryBase<Dictionary<string, LocalizedStringDto>>;

/// <summary>
/// Empty validator: no rule checks the report id.
/// </summary>
public sealed class GetReportStringsQueryValidator : AbstractValidator<GetReportStringsQuery>
{
  public GetReportStringsQueryValidator()
  {
  }
}

internal sealed class GetReportStringsQueryHandler : IRequestHandler<GetReportStringsQuery, Dictionary<string, LocalizedStringDto>>
{
  private readonly ISqlConnectionFactory _sqlConnectionFactory;

  public GetReportStringsQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory)
  {
    _sqlConnectionFactory = sqlConnectionFactory;
  }

  public async Task<Dictionary<string, LocalizedStringDto>> Handle(GetReportStringsQuery request, CancellationToken cancellationToken)
  {
    var connection = _sqlConnectionFactory.GetOpenConnection();

    string sqlCommand = $"""
           SELECT Value FROM [reporting].ReportStrings WHERE Id = @ReportId 
           """;
    var sqlParameters = new { request.ReportId };

    // Unlike the localized query, a missing row or a null Value throws NotFoundException instead
    // of returning an empty dictionary; QuerySingleOrDefaultAsync also throws if more than one row
    // matches.
    var result = await connection.QuerySingleOrDefaultAsync<string>(new CommandDefinition(sqlCommand, sqlParameters, cancellationToken: cancellationToken))
      ?? throw new NotFoundException("ReportStrings", request.ReportId);

    // Returns the stored JSON's entries as deserialized, key for key.
    return JsonSerializer.Deserialize<Dictionary<string, LocalizedStringDto>>(result)!;
  }
}
