namespace Obbenix.Reporting.Application.Features.AvailableItems;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
/// <summary>
/// Provides an API endpoint to retrieve all entities — across every report context —
/// that the active tenant is authorized to access.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Reports")]
public class GetAvailableItemsController : ApiControllerBase
{
    /// <summary>
    /// Retrieves all entities that the active tenant is authorised to access.
    /// </summary>
    /// <param name="token">The <see cref="CancellationToken"/> used to cancel the request.</param>
    /// <returns>
    /// A strongly-typed <see cref="AvailableItemsDto"/> containing grouped available items.
    /// </returns>
    /// <response code="200">Successfully retrieved available items.</response>
    [HttpGet("/api/finance/v1/reporting/available-items")]
    [ProducesResponseType(200, Type = typeof(AvailableItemsDto))]
    public async Task<AvailableItemsDto> Get(CancellationToken token)
    {
        // The query carries no tenant argument; which tenant is active is resolved further down
        // the pipeline.
        return await Module.Send(new GetAvailableItemsQuery(), token);
    }
}
