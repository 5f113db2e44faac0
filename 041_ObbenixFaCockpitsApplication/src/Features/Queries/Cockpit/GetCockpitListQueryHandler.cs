/*
 * Lists every cockpit of one tenant and marks which of them the calling user has favourited. The
 * handler runs a single Dapper query through a connection from the injected factory. It binds the
 * tenant and the user from the request and the execution context. It then maps each dynamic row
 * into a CockpitInfoDto, localizing the text fields along the way.
 */
using System.Collections.Immutable;
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

public class GetCockpitListQueryHandler : IRequestHandler<GetCockpitListQuery, IReadOnlyList<CockpitInfoDto>>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public GetCockpitListQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ILocalizationService localizationService,
        IExecutionContextAccessor executionContextAccessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
    }

    /// <summary>
    /// Handles the query to retrieve a list of cockpits for the current user and tenant context.
    /// </summary>
    public async Task<IReadOnlyList<CockpitInfoDto>> Handle(GetCockpitListQuery request, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();

        // IsFavourite is worked out per row by an EXISTS check against the favourites table for
        // @userId. CONVERT to BIT makes the value come back as a boolean rather than an integer.
        const string sql = """
                            SELECT Id,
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
                            WHERE tenantId = @tenantId
                            """;

        // The tenant is the one the query names, else the request's; favourites are those of the
        // caller.
        var tenantId = request.TenantId ?? _executionContextAccessor.TenantId;
        var userId = _executionContextAccessor.UserId;
        // The anonymous object's property names become the parameter names, so they must stay in
        // line with @tenantId and @userId in the SQL.
        var parameters = new DynamicParameters(new { tenantId, userId });

        // Passing the token through the CommandDefinition lets the caller cancel the running
        // database command.
        var commandDefinition = new CommandDefinition(sql, parameters, cancellationToken: cancellationToken);

        // Untyped QueryAsync yields dynamic rows, so column names are only checked when the
        // mapping below reads them.
        var result = (await connection.QueryAsync(commandDefinition)).AsList();

        // Title, SubTitle and Description each go through LocalizeFromJson. CockpitType is cast
        // from its stored number to the enum.
        var cockpits = result.Select(x => new CockpitInfoDto
        {
            Id = x.Id,
            Title = _localizationService.LocalizeFromJson(x.Title),
            SubTitle = _localizationService.LocalizeFromJson(x.SubTitle),
            Description = _localizationService.LocalizeFromJson(x.Description),
            CockpitType = (CockpitTypes)x.CockpitType,
            IsDefault = x.IsDefault,
            CategoryId = x.CategoryId,
            IsFavourite = x.IsFavourite
        }).ToImmutableList();

        // A tenant with no cockpits yields an empty immutable list, not null.
        return cockpits;
    }
}
