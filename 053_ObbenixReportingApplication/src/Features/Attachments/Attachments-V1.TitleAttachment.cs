/*
 * Lists the titles of all stored attachments for any authorized caller. The controller sends a
 * parameterless query through the module, and the handler reads the title column from the
 * attachments table. Each title is deserialized into a localized string and returned as one entry
 * per row. The validator registers no rules.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

using Contracts;
using Common;
using Common.Interfaces;
using Dapper;
// ReSharper disable once RedundantUsingDirective
using Fa.BuildingBlocks.Application.Localization;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAttachmentsTitlesController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/titles")]
    [ProducesResponseType(200, Type = typeof(IReadOnlyList<TitleAttachmentDto>))]
    public async Task<ActionResult<IReadOnlyList<TitleAttachmentDto>>> GetTitles(CancellationToken token)
    {
        var vm = await Module.Send(new GetAttachmentsTitlesQuery(), token);
        return Ok(vm);
    }
}

/// <summary>
/// Represents a title attachment dto.
/// </summary>
/// <param name="NewTitle">The new title.</param>
public record TitleAttachmentDto(LocalizedStringDto NewTitle);

public record GetAttachmentsTitlesQuery : QueryBase<IReadOnlyList<TitleAttachmentDto>>;

/// <summary>
/// The get attachments titles query validator.
/// </summary>
public sealed class GetAttachmentsTitlesQueryValidator : AbstractValidator<GetAttachmentsTitlesQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetAttachmentsTitlesQueryValidator" /> class.
    /// </summary>
    /// <param name="localizer">The localizer.</param>
    public GetAttachmentsTitlesQueryValidator(IStringLocalizer<GetAttachmentsTitlesQueryValidator> localizer)
    {
        // No rules are registered, so validation accepts every query.
        ;
    }
}

/// <summary>
/// The get attachments titles query handler.
/// </summary>
internal sealed class GetAttachmentsTitlesQueryHandler : IRequestHandler<GetAttachmentsTitlesQuery, IReadOnlyList<TitleAttachmentDto>>
{
    private ISqlConnectionFactory sqlConnectionFactory;

    public GetAttachmentsTitlesQueryHandler(ISqlConnectionFactory sqlConnectionFactory)
    {
        this.sqlConnectionFactory = sqlConnectionFactory;
    }

    /// <summary>
    /// The sql.
    /// </summary>
    private const string sql = @"SELECT a.Title AS Title
FROM [reporting].Attachments as a";

    public async Task<IReadOnlyList<TitleAttachmentDto>> Handle(
        GetAttachmentsTitlesQuery request,
        CancellationToken cancellationToken)
    {
        // The using declaration disposes the connection when Handle returns, after the query's
        // rows have been read.
        using var connection = sqlConnectionFactory.GetOpenConnection();

        // The empty parameter object matches a query with no parameters, and the CommandDefinition
        // carries the cancellation token to the database call.
        var data = await connection.QueryAsync<dynamic>(
            new CommandDefinition(sql, new { }, cancellationToken: cancellationToken));
        // Each Title column holds a serialized localized string that DeserializeDto turns back
        // into a DTO, and an empty table yields an empty list.
        return data.Select(x => new TitleAttachmentDto(LocalizedStringSerializer.DeserializeDto(x.Title))).ToList();
    }
}
