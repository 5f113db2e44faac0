using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// Sign-in is required on the class, so it covers both actions and any action added here later.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAttachmentsController : ApiControllerBase
{
    /// <summary>
    /// Gibt die Anlagen zurück, optional eingeschränkt nach Name und Kategorie.
    /// </summary>
    /// <remarks>
    /// GET /api/finance/v1/reporting/attachments?categoryName=...&name=...
    ///
    /// Beide Parameter sind optional und können kombiniert werden.
    /// </remarks>
    /// <param name="categoryName">Optionaler Suchtext für die Kategorie.</param>
    /// <param name="name">Optionaler Suchtext für den Namen der Anlage.</param>
    /// <param name="token">CancellationToken.</param>
    [HttpGet("/api/finance/v1/reporting/attachments")]
    [ProducesResponseType(typeof(IReadOnlyList<AttachmentDto>), StatusCodes.Status200OK)]
    public async Task<ActionResult<IReadOnlyList<AttachmentDto>>> Get(
        [FromQuery] string? categoryName,
        [FromQuery] string? name,
        CancellationToken token)
    {
        // Both filters may be null when the query string leaves them out. OnlyFavorites keeps its
        // default of false here, so this returns all attachments, not only favourites.
        var query = new GetAttachmentsQuery(Name: name, Category: categoryName);

        // The token is passed on so that a dropped request can cancel the query.
        var result = await Module.Send(query, token);

        return Ok(result);
    }

    /// <summary>
    /// Wie <see cref="Get"/>, liefert aber ausschliesslich die als Favorit gekennzeichneten Anlagen.
    /// </summary>
    /// <remarks>
    /// GET /api/finance/v1/reporting/attachments/favorites?categoryName=...&name=...
    ///
    /// Beide Parameter sind optional und können kombiniert werden.
    /// </remarks>
    /// <param name="categoryName">Optionaler Suchtext für die Kategorie.</param>
    /// <param name="name">Optionaler Suchtext für den Namen der Anlage.</param>
    /// <param name="token">CancellationToken.</param>
    [HttpGet("/api/finance/v1/reporting/attachments/favorites")]
    [ProducesResponseType(typeof(IReadOnlyList<AttachmentDto>), StatusCodes.Status200OK)]
    public async Task<ActionResult<IReadOnlyList<AttachmentDto>>> GetFavorites(
        [FromQuery] string? categoryName,
        [FromQuery] string? name,
        CancellationToken token)
    {
        // Setting OnlyFavorites is the only thing that sets this endpoint apart from Get. The name
        // and category filters pass through exactly as they do there.
        var query = new GetAttachmentsQuery(Name: name, Category: categoryName, OnlyFavorites: true);

        var result = await Module.Send(query, token);

        return Ok(result);
    }
}

/// <summary>
/// The permission sits on the query rather than the controller, so both endpoints require it
/// through the one query type they share.
/// </summary>
[RequirePermission("reporting.attachments.open")]
public record GetAttachmentsQuery(string? Name, string? Category, bool OnlyFavorites = false)
    : QueryBase<IReadOnlyList<AttachmentDto>>;

public sealed class GetAttachmentsQueryValidator : FluentValidation.AbstractValidator<GetAttachmentsQuery>
{
    public GetAttachmentsQueryValidator(Microsoft.Extensions.Localization.IStringLocalizer<GetAttachmentsQueryValidator> localizer)
    {
    }
}
