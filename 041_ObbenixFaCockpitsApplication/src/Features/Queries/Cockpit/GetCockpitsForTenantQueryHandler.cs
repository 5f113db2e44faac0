/*
 * Loads one category's cockpits for the current tenant with a single Dapper query and maps each
 * row to a CockpitInfoDto. The category comes from the request, while the tenant and user ids come
 * from the execution context; the user id only affects the favourite flag.
 */
using Dapper;
using MediatR;
using System.Collections.Immutable;
using Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

/// <summary>
/// Returns every cockpit of the caller's tenant in the requested category, with its title,
/// subtitle and description localized and a flag for whether it is a favourite.
/// </summary>
public class GetCockpitsForTenantQueryHandler : IRequestHandler<GetCockpitsForCategory, IReadOnlyList<CockpitInfoDto>>
{
    ISqlConnectionFactory _sqlConnectionFactory;
    ILocalizationService _localizationService;
    IExecutionContextAccessor _executionContextAccessor;
    public GetCockpitsForTenantQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ILocalizationService localizationService,
        IExecutionContextAccessor executionContextAccessor
        )
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<IReadOnlyList<CockpitInfoDto>> Handle(GetCockpitsForCategory request, CancellationToken cancellationToken)
    {
        // The factory hands back an already open connection, and the using declaration disposes it
        // when Handle returns.
        using var connection = _sqlConnectionFactory.GetOpenConnection();

        // Only the category id comes from the request, so a caller cannot ask for another tenant's
        // cockpits.
        var parameters = new DynamicParameters(new { categoryId = request.categoryId, tenantId = _executionContextAccessor.TenantId, userId = _executionContextAccessor.UserId });

        // The EXISTS subquery yields 1 or 0, and CONVERT to BIT lets it map to a boolean.
        var sql = @"SELECT Id,
     Title,
     SubTitle,
     Description,
     CockpitType,
     IsDefault,
     CategoryId,
     CONVERT(BIT,
         CASE
             WHEN EXISTS (SELECT 1 FROM [cockpit].UserCockpitFavourite cf WHERE cf.cockpitId = Id AND cf.userId = @userId)
             THEN 1
             ELSE 0
         END
         ) as IsFavourite
FROM [cockpit].Cockpit
WHERE CategoryId = @categoryId AND tenantId = @tenantId";

        // Passing the token in CommandDefinition lets a cancelled request stop the query.
        var command = new CommandDefinition(sql, parameters, cancellationToken: cancellationToken);
        var result = await connection.QueryAsync<dynamic>(command);

        // Title, subtitle and description are stored as JSON that LocalizeFromJson resolves per
        // row; the stored CockpitType number is cast to the enum, and no rows give an empty list.
        return [.. result.AsList().Select(x => new CockpitInfoDto
        {
            Id = x.Id,
            Title = _localizationService.LocalizeFromJson(x.Title),
            SubTitle = _localizationService.LocalizeFromJson(x.SubTitle),
            Description = _localizationService.LocalizeFromJson(x.Description),
            CockpitType = (CockpitTypes)x.CockpitType,
            IsDefault = x.IsDefault,
            CategoryId = x.CategoryId,
            IsFavourite = x.IsFavourite
        })];
    }
}
