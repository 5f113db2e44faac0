/*
 * Exposes HTTP endpoints under /api/finance/v1/cockpit/category for listing, reading, creating,
 * renaming and deleting cockpit categories, with every action under [Authorize]. Each action turns
 * its route or body input into a query or command object and awaits Module.Send. Any validation,
 * lookup and storage is left to whatever handles those objects.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.Cockpits.Application.Features.Base;
using Obbenix.Fa.Cockpits.Application.Features.Commands.Category;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Category;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features;

[Authorize]
public class CategoryController : ApiControllerBase
{
    [HttpGet]
    [Route("/api/finance/v1/cockpit/category/all")]
    public async Task<IReadOnlyList<CategoryInfoDto>> GetAll(CancellationToken cancellationToken)
    {
        return await Module.Send<IReadOnlyList<CategoryInfoDto>>(new GetCategoriesQuery(), cancellationToken);
    }
    
    [HttpGet]
    [Route("/api/finance/v1/cockpit/category/assigned")]
    public async Task<IReadOnlyList<CategoryInfoDto>> GetAssigned(CancellationToken cancellationToken)
    {
        // Returns the same list shape as GetAll but sends GetAssignedCategoriesQuery, so what
        // counts as assigned is decided by that query's handler.
        return await Module.Send<IReadOnlyList<CategoryInfoDto>>(new GetAssignedCategoriesQuery(), cancellationToken);
    }

    [HttpGet]
    [Route("/api/finance/v1/cockpit/category/{categoryId:guid}")]
    public async Task<ActionResult<CategoryDto>> Get(Guid categoryId, CancellationToken cancellationToken)
    {
        return await Module.Send<CategoryDto>(new GetCategoryQuery(categoryId), cancellationToken);
    }

    [HttpPost]
    [Route("/api/finance/v1/cockpit/category")]
    public async Task<ActionResult<Guid>> Create(CategoryDto request, CancellationToken cancellationToken)
    {
        // The request is split into its fields, so the client supplies the Id, and the Guid
        // returned by the command becomes the response body.
        return await Module.Send(new AddCategoryCommand(request.Id, request.Name, request.IsDefault), cancellationToken);
    }

    [HttpPut]
    [Route("/api/finance/v1/cockpit/category/{categoryId:guid}")]
    public async Task Update(Guid categoryId, [FromBody] LocalizedStringDto name, CancellationToken cancellationToken)
    {
        // Only the name can change here, and the body is a bare LocalizedStringDto. Send<Unit>
        // names MediatR's empty result type explicitly.
        await Module.Send<Unit>(new UpdateCategoryCommand(categoryId, name), cancellationToken);
    }

    [HttpDelete]
    [Route("/api/finance/v1/cockpit/category/{categoryId:guid}")]
    public async Task Delete(Guid categoryId, CancellationToken cancellationToken)
    {
        await Module.Send(new DeleteCategoryCommand(categoryId), cancellationToken);
    }
}
