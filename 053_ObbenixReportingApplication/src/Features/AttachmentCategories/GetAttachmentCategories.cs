/*
 * Serves an authorized GET endpoint that lists attachment categories: the controller wraps the
 * execution context's tenant id in a query, sends it through Module and returns the resulting list
 * with 200 OK.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.AttachmentCategories;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class GetAttachmentCategoriesController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/attachments/categories")]
    public async Task<ActionResult<IReadOnlyList<AttachmentCategoryInfoDto>>> Get(CancellationToken cancellationToken)
    {
        // The endpoint takes no tenant argument; the id comes only from the execution context.
        var dataContracts = await Module.Send(new GetAttachmentCategoriesQuery(ExecutionContext.TenantId), cancellationToken);

        return Ok(dataContracts);
    }
}

#region DataContracts
public record AttachmentCategoryInfoDto(string Name, LocalizedStringDto Category);
#endregion

#region Query+Handler+Validator

public record GetAttachmentCategoriesQuery(Guid TenantId)
: QueryBase<IReadOnlyList<AttachmentCategoryInfoDto>>;

#endregion
