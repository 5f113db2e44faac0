/*
 * Lets callers that meet the admin policy read and replace the selection of posting columns for
 * cost centers. Each request is passed through Module as a query or a command. The GET result and
 * the PUT body use the same wrapper of column entries, so a client can change what it read and
 * send it back.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Cockpit;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

namespace Obbenix.Fa.Cockpits.Application.Features;

[Authorize(Policy = "AdminOnly")]
public class CostCenterPostingController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/cost-center/posting")]
    public async Task<ActionResult<PostingSelectedColumnsDtos>> GetCostCenterPostingSelectedColumns(CancellationToken cancellationToken = default)
    {
        return await Module.Send(new GetPostingSelectedColumnsQuery(), cancellationToken);
    }

    /// <summary>
    /// Returns no value, so a successful update answers with no body, and the whole list goes into
    /// a single command.
    /// </summary>
    [HttpPut("/api/finance/v1/cost-center/posting")]
    public async Task SetCostCenterPostingSelectedColumns(PostingSelectedColumnsDtos selectedColumns, CancellationToken cancellationToken = default)
    {
        await Module.Send(new UpdatePostingSelectedColumnsCommand(selectedColumns), cancellationToken);
    }
}

/// <summary>
/// Each entry pairs a numeric id and a display name with whether that column is chosen.
/// </summary>
public record PostingSelectedColumnsDto(int SelectedNameId, string Name, bool IsSelected);

public record PostingSelectedColumnsDtos(List<PostingSelectedColumnsDto> SelectedColumns);
