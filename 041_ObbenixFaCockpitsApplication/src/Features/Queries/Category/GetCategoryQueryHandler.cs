/*
 * Loads one category by id for the current tenant and maps it to a CategoryDto. Handle takes an
 * open connection from the factory and reads the tenant from the execution context. It runs a
 * parameterized query that must match both id and tenant, so a category of another tenant is read
 * as no row. A missing row is passed to Throw.IfEntityNull. The stored name goes through
 * LocalizedStringSerializer before the DTO is built.
 */
using Dapper;
using MediatR;
using System.Diagnostics.CodeAnalysis;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Inspectors;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Category;

public class GetCategoryQueryHandler : IRequestHandler<GetCategoryQuery, CategoryDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    public GetCategoryQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _executionContextAccessor = executionContextAccessor;
    }

    [SuppressMessage("Roslynator", "RCS1288:Invert 'if' statement to reduce nesting.", Justification = "<Pending>")]
    [SuppressMessage("csharpsquid", "S6602:\"Find\" method should be used instead of the \"FirstOrDefault\" extension", Justification = "<Pending>")]
    [SuppressMessage("csharpsquid", "S6608:Prefer indexing instead of \"Enumerable\" methods on types implementing \"IList\"", Justification = "<Pending>")]
    public async Task<CategoryDto> Handle(GetCategoryQuery request, CancellationToken cancellationToken)
    {
        var db = _sqlConnectionFactory.GetOpenConnection();
        var tenantId = _executionContextAccessor.TenantId;
        var param = new DynamicParameters();
        param.Add("@categoryId", request.Id);
        // Filtering on tenantId as well as id means a caller cannot read another tenant's category
        // by supplying its id.
        param.Add("@tenantId", tenantId);

        // The row comes back as dynamic, so the aliases Id, Name and IsDefault must match the
        // member names read during mapping below.
        var categoryDTO = await db.QueryFirstOrDefaultAsync<dynamic>(
            new CommandDefinition(@"SELECT
                                 id as Id,
                                 name as Name,
                                 isDefault as IsDefault
                            FROM [cockpit].Category
                            WHERE id = @categoryId AND tenantId = @tenantId", param, flags: CommandFlags.Buffered, cancellationToken: cancellationToken));

        Throw.IfEntityNull(categoryDTO);

        CategoryDto mapped = new(categoryDTO.Id,
                                 LocalizedStringSerializer.DeserializeDto(categoryDTO.Name),
                                 categoryDTO.IsDefault);

        return mapped;
    }
}
